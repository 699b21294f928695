using UnityEngine;
using System.IO;

public class TakeScreenshot : MonoBehaviour {
	private int screenshotCount;

	void Update () {
		if (Input.GetKeyDown("f9")) {

			
			string filename;
			// Skips numbers already on disk, so earlier captures aren't overwritten. A relative name
			// is written under the persistent data path, so that is where it is looked for.
			do {
				screenshotCount++;
				filename = "screenshot" + screenshotCount + ".png";
			} while (File.Exists(Path.Combine(Application.persistentDataPath, filename)));
			ScreenCapture.CaptureScreenshot (filename);
		}
	}
}
