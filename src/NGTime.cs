/*
 * Draws a minutes, seconds and optional centiseconds readout from eleven loaded images, laid left
 * to right from the element's position; ChangeTime sets the value that the next draw reads.
 */
using UnityEngine;
using NGGUI = NG.NGGUI;


public class NGTime : NGElement {
	int centiSecond;
	Texture[] txNum;
    int gap;
    bool showCentisecond = true;
	
	public NGTime(NGGUI.LAYOUT layout, Rect rect, string format, int centiSecond, int gap = 0, bool showCentisecond = true) : base(layout, rect) {
		this.centiSecond = centiSecond;
        this.gap = gap;
        this.showCentisecond = showCentisecond;

        // Slots 0–9 hold the digit images and slot 10 holds the separator drawn between groups;
        // each index is passed to format as its {0} argument.
        txNum = new Texture[11];
		
		for(int i=0; i<11; i++) {
			txNum[i] = (Texture2D)Resources.Load(string.Format(format, i), typeof(Texture2D));
		}
	}

    public void ChangeTime(int centiSecond) {
        this.centiSecond = centiSecond;
    }
	
	public override void DrawMe(bool showLog = false) {

		// For 7523 centiseconds: minute = 75/60 = 1, second = 75%60 = 15 and centi = 23, which are
		// drawn as 0 1, separator, 1 5, separator, 2 3.
		int minute = centiSecond / 100 / 60;
		int second = (centiSecond / 100) % 60;
		int centi = (centiSecond % 100);
		
		Rect rt = GetPosition();
		NGGUI.LAYOUT layout = NGGUI.LAYOUT.LayoutLT;
        // w is the running x position; each image moves it on by its own width plus gap, so digits
        // of different widths sit tightly together.
        float w = rt.x;

		NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[minute / 10].width, txNum[minute / 10].height), txNum[minute / 10], false);
		w += txNum[minute / 10].width + gap;
		NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[minute% 10].width, txNum[minute%10].height), txNum[minute % 10], false);
		w += txNum[minute % 10].width + gap;
		
		NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[10].width, txNum[10].height), txNum[10], false);
		w += txNum[10].width + gap;

		NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[second/10].width, txNum[second/10].height), txNum[second / 10], false);
		w += txNum[second / 10].width + gap;
		NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[second%10].width, txNum[second%10].height), txNum[second%10], false);

		if(showCentisecond) {
			// The step past the last seconds digit happens only here, because nothing follows that
			// digit when centiseconds are hidden.
			w += txNum[second % 10].width + gap;
			NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[10].width, txNum[10].height), txNum[10], false);
			
			w += txNum[10].width + gap;
			NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[centi/10].width, txNum[centi/10].height), txNum[centi/10], false);
			w += txNum[centi / 10].width + gap;
			NGG.DrawTextureRatio(layout, new Rect(w, rt.y, txNum[centi%10].width, txNum[centi%10].height), txNum[centi%10], false);
		}
	}
}
