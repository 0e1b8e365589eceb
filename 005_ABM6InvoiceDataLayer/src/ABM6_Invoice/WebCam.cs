using System.Windows.Forms;
using WebCam_Capture;

namespace ABM6_Invoice
{
    /// <summary>
    /// The camera of a screen: frames taken by WebCamCapture are shown in the picture box the
    /// screen hands to InitializeWebCam, from Start until Stop.
    /// </summary>
    public class WebCam
    {
        private WebCamCapture webcam;
        private PictureBox _FrameImage;

        public void InitializeWebCam(ref PictureBox ImageControl)
        {
            webcam = new WebCamCapture();
            webcam.ImageCaptured += new WebCamEventHandler(webcam_ImageCaptured);
            _FrameImage = ImageControl;
        }

        private void webcam_ImageCaptured(object source, WebcamEventArgs e)
        {
            _FrameImage.Image = e.WebCamImage;
        }

        public void Start()
        {
            webcam.Start();
        }

        public void Stop()
        {
            webcam.Stop();
        }
    }
}
