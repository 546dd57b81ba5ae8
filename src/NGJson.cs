/*
 * Values are pulled out of JSON-like text by plain string splitting, not parsing. Each piece
 * before a closing brace is one record, and GetData reads the value that follows the key plus a
 * quote, colon and space.
 */
using UnityEngine;

public class NGJson
{
    string[] data;

    public NGJson(string text)
    {
        data = text.Split('}');
    }

    public int GetCount()
    {
        return this.data.Length - 1;
    }
    public string GetData(int index, string key)
    {
        string[] s = data[index].Split(new string[] { key + "\": " }, System.StringSplitOptions.None);

        if (s.Length > 1 && s[1] != null)
        {
            string[] t = s[1].Split(',');

            if (t[0][0] == '\"')
            {
                string[] quoted = s[1].Split('\"');
                t[0] = quoted[1];
            }

            return t[0];
        }

        return string.Empty;
    }
}
