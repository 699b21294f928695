using UnityEngine;
using System.IO;

public class TakeScreenshot : MonoBehaviour {
	private int screenshotCount;

	void Update () {
		if (Input.GetKeyDown("f9")) {

			
			string filename;
			// Skips numbers already on disk, so earlier captures aren't overwritten.
			do {
				screenshotCount++;
				filename = "screenshot" + screenshotCount + ".png";
			} while (File.Exists(filename));
			ScreenCapture.CaptureScreenshot (filename);
		}
	}
}
