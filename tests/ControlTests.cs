/*
 * Unit tests for the DF and NG GUI controls and some loader components. Fresh clears the engine,
 * runs one frame and sets up DFGUI for a 1424 by 800 layout with an NGG ratio of 1. Touch leaves
 * exactly one touch in Engine.touches and turns top-left coordinates into bottom-up screen
 * coordinates; its second form also updates an element. Drawn returns the engine's draw list as
 * "name@x" entries and then clears it, so each assertion sees only the draws made since the
 * previous call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NG;
using UnityEngine;
using Xunit;

public class ControlTests
{
    const string Image = "SkyRacing-main/LoadingBG";
    /// <summary>
    /// A file URL, so WWW reads the LoadingBG image from disk beside the assemblies.
    /// </summary>
    static readonly string ImageUrl = new Uri(Path.Combine(AppContext.BaseDirectory, "Resources", Image + ".png")).AbsoluteUri;

    static void Fresh()
    {
        Engine.Reset();
        Engine.Frame();
        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);
        NGG.SetRatio(1);
    }

    // Finger id in the phase at (x, y) from the top left, for the element's next Update or the
    // GUI buttons drawn next.
    static void Touch(TouchPhase phase, float x, float y, int id = 0)
    {
        Engine.touches.Clear();
        // Touch positions count y up from the bottom of the screen, so (20, 20) from the top left
        // on an 800-high screen becomes (20, 780).
        Engine.touches.Add(new Touch { fingerId = id, phase = phase, position = new Vector2(x, Screen.height - y) });
    }

    static void Touch(DFElement e, TouchPhase phase, float x, float y, int id = 0)
    {
        Touch(phase, x, y, id);
        e.Update();
    }

    static string Drawn()
    {
        string drawn = string.Join(" ", Engine.drawList.Select(d => d.name + "@" + d.rect.x));
        Engine.drawList.Clear();
        return drawn;
    }

    [Fact]
    public void SceneBundlesDownloadLoadAndDelete()
    {
        Fresh();
        // The temporary folder acts as the download server through a file URL, and
        // persistentDataPath points to another temporary folder, so saved bundles land there.
        string server = Directory.CreateTempSubdirectory().FullName;
        string name = Guid.NewGuid().ToString();
        File.WriteAllBytes(Path.Combine(server, name + ".unity3d"), new byte[] { 1, 2, 3 });
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        AssetBundleManager bundles = new GameObject("Main Camera").AddComponent<AssetBundleManager>();
        bundles.url = new Uri(server).AbsoluteUri + "/";

        // The callback must overwrite "none" with null, which proves that it ran and reported no
        // error.
        string error = "none";
        bundles.StartCoroutine(bundles.DownloadScenes(name, e => error = e));
        Engine.Frame();
        Assert.Null(error);
        Assert.True(bundles.ExistFile(name + ".unity3d"));
        // The second load finds the bundle loaded already, and answers too.
        for (int i = 0; i < 2; i++)
        {
            error = "none";
            bundles.StartCoroutine(bundles.LoadAssetBundle(name, e => error = e));
            Engine.Frame();
            Assert.Null(error);
        }
        bundles.Delete(name);
        Assert.False(bundles.ExistFile(name + ".unity3d"));

        // A bundle that is not on the server reports an error and leaves no file behind.
        bundles.StartCoroutine(bundles.DownloadScenes("missing", e => error = e));
        Engine.Frame();
        Assert.NotNull(error);
        Assert.False(bundles.ExistFile("missing.unity3d"));
    }

    [Fact]
    public void DFControlsDrawAndClick()
    {
        Fresh();
        DFElement parent = new DFElement(DFGUI.LayOut.LeftTop, new Rect(100, 100, 300, 300), string.Empty);
        DFElement crop = parent.Add(new DFCropElement(DFGUI.LayOut.LeftTop, new Rect(10, 20, 100, 50), new Rect(0.25f, 0, 0.75f, 1), Image));
        crop.Draw();
        // The 0.25 to 0.75 slice fills the 100-wide box, so the image is 100 / 0.5 = 200 wide and
        // starts at 110 - 0.25 * 200 = 60; y is 100 + 20 = 120. The third value of the slice works
        // as a right edge, not as a width.
        Assert.Equal(new Rect(60, 120, 200, 50).ToString(), Engine.drawList[0].rect.ToString());

        // Removing one child empties its own children alone.
        DFElement gone = parent.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(0, 0, 10, 10), string.Empty));
        gone.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(0, 0, 10, 10), string.Empty));
        crop.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(0, 0, 10, 10), string.Empty));
        parent.Remove(gone);
        Assert.Equal(new[] { crop }, parent.childs);
        Assert.Single(crop.childs);
        Assert.Empty(gone.childs);

        // Drawing over 24 frames must give exactly 8 different images, so all 8 sprite frames
        // appear and no other name does.
        DFSprite sprite = new DFSprite(DFGUI.LayOut.LeftTop, new Rect(0, 0, 56, 56), "SkyRacing-main/LoadingIcon{0}", 8, 20f);
        HashSet<string> frames = new HashSet<string>();
        for (int i = 0; i < 24; i++)
        {
            Engine.Frame();
            sprite.Draw();
            frames.Add(Drawn());
        }
        Assert.Equal(8, frames.Count);

        DFLinkButton link = new GameObject("Link").AddComponent<DFLinkButton>();
        link.rect = new Rect(0, 0, 100, 50);
        link.imageURL = ImageUrl;
        link.linkURL = "http://example.com/page";
        // After two frames the button shows the image from ImageUrl.
        Engine.Frame();
        Engine.Frame();
        link.GetButton().Draw();
        Assert.True(Play.Shows(ImageUrl));
        // A press and a release inside the button open its link, which shows up in the logged
        // output.
        Assert.Contains("OpenURL http://example.com/page", Play.Output(() =>
        {
            Touch(link.GetButton(), TouchPhase.Began, 50, 25);
            Touch(link.GetButton(), TouchPhase.Ended, 50, 25);
        }));

        // The shuffle holds each number from 3 to 7 exactly once, with both ends included, as
        // sorting shows.
        int[] shuffle = DFMath.GetShuffle(3, 7);
        Array.Sort(shuffle);
        Assert.Equal(new[] { 3, 4, 5, 6, 7 }, shuffle);
    }

    [Fact]
    public void NGControlsDrawAndClick()
    {
        Fresh();
        // Copies the LoadingBG image as digits/0 to digits/10 and digits/Col, so every digit image
        // the NG controls ask for exists.
        string digits = Path.Combine(AppContext.BaseDirectory, "Resources", "digits");
        Directory.CreateDirectory(digits);
        foreach (string n in Enumerable.Range(0, 11).Select(i => i.ToString()).Append("Col"))
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", Image + ".png"), Path.Combine(digits, n + ".png"), true);

        int clicks = 0;
        // The ended touch at (20, 20) lies inside the button's 10 to 60 box, so the first Draw
        // clicks it.
        Touch(TouchPhase.Ended, 20, 20);
        NGButton button = new NGButton(NGGUI.LAYOUT.LayoutLT, new Rect(10, 10, 50, 50), "digits/1", "digits/2", e => clicks++);
        button.Draw();
        Assert.Equal(1, clicks);
        // A disabled button draws its second image and ignores the touch that is still in the
        // list.
        button.Enable(false);
        Drawn();
        button.Draw();
        Assert.Equal("digits/2@10", Drawn());
        Assert.Equal(1, clicks);

        // The same lingering touch clicks the toggle, bringing clicks to 2, and the toggle is off
        // afterwards.
        NGToggleButton toggle = new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(10, 10, 50, 50), "digits/3", "digits/4", e => clicks++);
        toggle.Draw();
        Assert.False(toggle.IsOn());
        Assert.Equal(2, clicks);

        NGTab tab = new NGTab(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 200, 100));
        NGToggleButton first = new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(10, 10, 50, 50), "digits/3", "digits/4");
        NGToggleButton second = new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(100, 10, 50, 50), "digits/3", "digits/4");
        tab.Add(first);
        tab.Add(second);
        // ClickTab turns on only the chosen button; drawing the tab with the touch over the first
        // button switches the choice back to the first.
        tab.ClickTab(1);
        Assert.True(!first.IsOn() && second.IsOn());
        tab.Draw();
        Assert.True(first.IsOn() && !second.IsOn());
        Engine.touches.Clear();

        NGSpriteButton sprite = new NGSpriteButton(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 50, 50), e => clicks++, "SkyRacing-main/LoadingIcon{0}", 8);
        Drawn();
        sprite.Draw();
        sprite.Update(0.05f);
        sprite.Draw();
        // Each Draw puts the current frame in the list twice, and Update(0.05) moves the sprite
        // from frame 0 to frame 1.
        Assert.Equal("SkyRacing-main/LoadingIcon0@0 SkyRacing-main/LoadingIcon0@0 SkyRacing-main/LoadingIcon1@0 SkyRacing-main/LoadingIcon1@0", Drawn());
        Touch(TouchPhase.Ended, 20, 20);
        sprite.Draw();
        Assert.Equal(3, clicks);
        Engine.touches.Clear();
        Drawn();

        // The blinking image draws nothing at first but is shown within the next 40 draws;
        // Show(false) then hides it.
        NGImage blink = new NGImage(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 10, 10), "digits/5", 0.5f, 0.5f);
        blink.Draw();
        Assert.Equal("", Drawn());
        for (int i = 0; i < 40; i++)
            blink.Draw();
        Assert.EndsWith("digits/5@0", Drawn());
        blink.Show(false);
        blink.Draw();
        Assert.Equal("", Drawn());

        new NGLabel(NGGUI.LAYOUT.LayoutLT, new Rect(5, 5, 100, 20), "hello", new GUIStyle()).Draw();
        new NGEdit(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 100, 20), null, "abc", new GUIStyle(), null, true).Draw();
        // The edit's last argument hides its text, drawing "abc" as one star per letter.
        Assert.Equal("hello@5 ***@20", Drawn());

        new NGNum(NGGUI.LAYOUT.LayoutLT, new Rect(100, 0, 0, 0), "digits/{0}", 305, 2).Draw();
        // The digits of 305 are drawn from the given x, 10 apart.
        Assert.Equal("digits/3@100 digits/0@110 digits/5@120", Drawn());
        new NGTime(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 0, 0), "digits/{0}", 7523, 1).Draw();
        // 7523 is drawn as 01, 15 and 23, the layout of 75.23 seconds shown as minutes, seconds
        // and hundredths, with image 10 between pairs and a step of 9.
        Assert.Equal("digits/0@0 digits/1@9 digits/10@18 digits/1@27 digits/5@36 digits/10@45 digits/2@54 digits/3@63", Drawn());
        new NGGTime("digits/", new NGSize(10, 10), new NGSize(4, 10), new Rect(0, 0, 4, 10)).Draw(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 10, 10), 7523);
        // Digits advance 10 and the 4-wide Col separator advances 4: 0, 10, Col at 20, then 24,
        // 34, Col at 44, then 48, 58.
        Assert.Equal("digits/0@0 digits/1@10 digits/Col@20 digits/1@24 digits/5@34 digits/Col@44 digits/2@48 digits/3@58", Drawn());

        // The text holds two objects separated by a comma. Numbers come back as text, and a
        // missing key gives an empty string.
        NGJson json = new NGJson("{\"name\": \"car\", \"speed\": 12},{\"name\": \"bike\"}");
        Assert.Equal(2, json.GetCount());
        Assert.Equal("car", json.GetData(0, "name"));
        Assert.Equal("12", json.GetData(0, "speed"));
        Assert.Equal("", json.GetData(1, "speed"));
    }

    [Fact]
    public void WebTestPutsTheImageOnItsRenderer()
    {
        Fresh();
        GameObject go = new GameObject("Web");
        go.AddComponent<Renderer>();
        go.AddComponent<WebTest>().url = ImageUrl;
        Engine.Frame();
        Engine.Frame();
        // The texture made from the download is named by its URL, so its name proves the image
        // reached the renderer's material.
        Assert.Equal(ImageUrl, go.GetComponent<Renderer>().material.mainTexture.name);
    }

    [Fact]
    public void DFGUILaysOutInNineWaysAndScalesToTheScreen()
    {
        // For a 100 by 50 box offset (10, 20) in parent (100, 200, 1000, 500), x is 110 on the
        // left, 100 + 450 + 10 = 560 in the centre and 100 + 1000 - 100 - 10 = 990 on the right. y
        // is 220, 200 + 225 + 20 = 445 and 200 + 500 - 50 - 20 = 630. The layout value picks the
        // column with i / 3 and the row with i % 3.
        float[] xs = { 110, 560, 990 }, ys = { 220, 445, 630 };
        for (int i = 0; i < 9; i++)
            Assert.Equal(new Rect(xs[i / 3], ys[i % 3], 100, 50).ToString(), DFGUI.InParent((DFGUI.LayOut)i, new Rect(10, 20, 100, 50), new Rect(100, 200, 1000, 500)).ToString());

        Screen.width = 2848;
        Screen.height = 1200;
        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);
        // Vertical fitting scales by height, 1200 / 800 = 1.5, and horizontal by width, 2848 /
        // 1424 = 2; ratioScreen keeps both ratios.
        Assert.Equal(new Vector3(1.5f, 1.5f, 1).ToString(), DFGUI.scale.ToString());
        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Horizontal);
        Assert.Equal(new Vector3(2, 2, 1).ToString(), DFGUI.scale.ToString());
        Assert.Equal(new Vector2(2, 1.5f).ToString(), DFGUI.ratioScreen.ToString());
        // Puts back the screen size that the other tests assume.
        Screen.width = 1424;
        Screen.height = 800;
    }

    /// <summary>
    /// Draws a new 100 by 100 button and sends each touch phase at its centre, returning how many
    /// clicks fired.
    /// </summary>
    static int Clicks(DFButton.Phase phase, params TouchPhase[] touches)
    {
        int clicks = 0;
        DFButton button = new DFButton(DFGUI.LayOut.LeftTop, new Rect(0, 0, 100, 100), Image, e => clicks++, phase);
        button.Draw();
        foreach (TouchPhase touch in touches)
            Touch(button, touch, 50, 50);
        return clicks;
    }

    [Fact]
    public void DFButtonClicksInItsPhase()
    {
        Fresh();
        // Down fires on Began and Up on Ended; Click needs a Began followed by an Ended.
        Assert.Equal(1, Clicks(DFButton.Phase.Down, TouchPhase.Began));
        Assert.Equal(0, Clicks(DFButton.Phase.Down, TouchPhase.Ended));
        Assert.Equal(1, Clicks(DFButton.Phase.Up, TouchPhase.Ended));
        Assert.Equal(0, Clicks(DFButton.Phase.Up, TouchPhase.Began));
        Assert.Equal(0, Clicks(DFButton.Phase.Click, TouchPhase.Ended));
        Assert.Equal(1, Clicks(DFButton.Phase.Click, TouchPhase.Began, TouchPhase.Ended));
    }

    [Fact]
    public void AccButtonReleasesItsFingerOutsideIt()
    {
        Fresh();
        int downs = 0, ups = 0;
        AccButton acc = new AccButton(DFGUI.LayOut.LeftTop, new Rect(0, 0, 100, 100), Image, e => downs++, e => ups++);
        acc.Draw();
        // Finger 1 presses. Finger 2 ending outside does not release the button, but finger 1
        // ending outside does.
        Touch(acc, TouchPhase.Began, 50, 50, 1);
        Touch(acc, TouchPhase.Ended, 500, 500, 2);
        Assert.Equal(0, ups);
        Touch(acc, TouchPhase.Ended, 500, 500, 1);
        Assert.Equal(1, downs);
        Assert.Equal(1, ups);
    }

    [Fact]
    public void DFCircleButtonHoldsItsAngleAndEasesBackToZero()
    {
        Fresh();
        float angle = 0;
        DFCircleButton wheel = new DFCircleButton(DFGUI.LayOut.LeftTop, new Rect(0, 0, 200, 200), 100, Image, e => { }, e => { }, e => { });
        wheel.SetChangedAngle(a => angle = a);
        wheel.Draw();
        // From the top centre the finger moves right, down, left, up, right and down, a turn and a
        // half, yet the reported angle stops at 360.
        Touch(wheel, TouchPhase.Began, 100, 10);
        for (int i = 0; i < 6; i++)
            Touch(wheel, TouchPhase.Moved, i % 4 == 0 ? 190 : i % 4 == 2 ? 10 : 100, i % 4 == 1 ? 190 : i % 4 == 3 ? 10 : 100);
        Assert.Equal(360, angle);
        Touch(wheel, TouchPhase.Ended, 100, 10);

        // With no touch, each Update moves the angle back toward zero: 10 becomes about 4 and then
        // 0.
        Engine.touches.Clear();
        wheel.ChangeAngle(10);
        wheel.Update();
        Assert.Equal(4, angle, 3);
        wheel.Update();
        Assert.Equal(0, angle);
    }
}
