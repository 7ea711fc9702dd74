using UnityEngine;

namespace DarkArtsStudios.ScreenshotCreator.Examples
{
    public class ScreenshotOnKeyPress : MonoBehaviour {

        //the hot key to take screenshot of your game/scene; default set to F10
        public KeyCode takeScreenshotKey = KeyCode.F10;
        
		void Start(){}
		
        void Update(){
            if (Input.GetKeyDown(takeScreenshotKey))
                Application.CaptureScreenshot(newFilename);
        }

        //build the screenshot file's name
        private string newFilename
        {
            get
            {
                // Hyphens replace colons, which Windows file names forbid. Two shots taken within
                // one second get the same name.
                return string.Format("Screenshot {0}.png", System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
            }
        }

    }
}
