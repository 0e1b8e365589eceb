// Stand-in for WebCam_Capture.WebCamCapture of the outside WebCam_Capture library, which takes
// frames from a web camera and hands each one on through its ImageCaptured event. No camera is
// attached here, so this plain stand-in starts and stops without a device and captures no frame.
using System;
using System.ComponentModel;
using System.Drawing;

namespace WebCam_Capture
{
    public class WebcamEventArgs : EventArgs
    {
        public Image WebCamImage { get; set; }
    }

    public delegate void WebCamEventHandler(object source, WebcamEventArgs e);

    public class WebCamCapture : Component
    {
        // Raised for each frame taken; never raised here, as there is no camera.
        public event WebCamEventHandler ImageCaptured;

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
