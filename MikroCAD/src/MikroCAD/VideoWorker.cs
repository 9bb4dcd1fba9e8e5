/*
 * Captures scanner frames on a background thread and hands them to a polling caller through a
 * state handshake. UpdateVideo sets the state to Waiting. The thread then captures into
 * threadImage and sets Ready, and the next UpdateVideo copies that frame into outputImage and sets
 * Waiting again. Until UpdateVideo is first called, the state stays None and the thread only
 * sleeps. ShutDown stops the thread, after which UpdateVideo returns null.
 */
using System;
using System.Linq;
using System.Threading;
using System.Drawing;
using Common;

namespace MikroCAD
{
    public class VideoWorker
    {
        readonly MikroCADDevice Scanner;
        /// <summary>
        /// None before the first request, Waiting while the thread should capture, Ready when
        /// threadImage holds a new frame, and Failed after a capture threw.
        /// </summary>
        private enum ImageState { None, Ready, Waiting, Failed };
        private volatile VideoWorker.ImageState state = VideoWorker.ImageState.None;
        private volatile bool isRunning;
        /// <summary>
        /// Written only by the capture thread. The caller receives outputImage, a separate copy, so
        /// the bitmap it holds is not overwritten while the next frame is captured.
        /// </summary>
        private Bitmap threadImage;
        private Bitmap outputImage;
        private Thread videoThread;
        internal VideoWorker(MikroCADDevice scanner)
        {
            // With a null scanner no thread is started, so videoThread stays null and UpdateVideo
            // always returns null.
            if (scanner == null) return;
            Scanner = scanner;
            isRunning = true;
            videoThread = new Thread(ThreadUpdate);
            videoThread.Name = Scanner.ToString();
            videoThread.IsBackground = true;
            videoThread.Start();
            // Spins until the started thread reports alive, so an UpdateVideo call right after
            // construction does not see IsAlive false and return null.
            while (!videoThread.IsAlive)
            {
                ; // Wait for child thread.
            }
        }

        internal void ShutDown()
        {
            if ((this.videoThread != null) && (this.videoThread.IsAlive))
            {
                this.isRunning = false;
                // Waits at most one second. The loop sleeps 10 ms between checks of isRunning, so
                // it normally ends well within that unless a capture is still running.
                this.videoThread.Join(1000);
                this.videoThread = null;
            }
        }

        private void ThreadUpdate()
        {
            while (isRunning)
            {
                if (this.state != VideoWorker.ImageState.Waiting)
                {
                    Thread.Sleep(10);
                    continue; // Wait until the image has been consumed.
                }
                try
                {
                    if (Scanner == null)
                    {
                        this.state = VideoWorker.ImageState.Failed;
                        if (threadImage != null)
                        {
                            threadImage.Dispose();
                            threadImage = null;
                        }
                        continue;
                    }
                    Scanner.CaptureVideoImage(ref threadImage);
                    // We've got an image field.
                    state = VideoWorker.ImageState.Ready;
                }
                catch (Exception ex)
                {
                    Common.Report.Error(Errors.Cameras_FailedToCapture, ex.Message);
                    state = VideoWorker.ImageState.Failed;
                }
            }
        }

        internal Bitmap UpdateVideo()
        {
            if ((this.videoThread == null) || (this.videoThread.IsAlive == false))
            {
                return null;
            }
            if (this.state == VideoWorker.ImageState.Waiting)
            {
                return this.outputImage;
            }
            if ((this.state == VideoWorker.ImageState.Ready) && (this.threadImage != null))
            {
                // We have a new image from the video device.
                if ((this.outputImage == null)
                    || (this.outputImage.Width != this.threadImage.Width)
                    || (this.outputImage.Height != this.threadImage.Height)
                    || (this.outputImage.PixelFormat != this.threadImage.PixelFormat))
                {
                    if (this.outputImage != null)
                    {
                        this.outputImage.Dispose();
                    }
                    // Create a new one with the right properties.
                    this.outputImage = new Bitmap(threadImage.Width, threadImage.Height, threadImage.PixelFormat);
                }
                // Copy all pixels to the live view.
                VideoUtility.CopyBitmap(threadImage, outputImage);
            }
            else if ((this.state == VideoWorker.ImageState.Failed) && (this.threadImage == null))
            {
                if (this.outputImage != null)
                {
                    this.outputImage.Dispose();
                }
                this.outputImage = null;
            }
            // Requests the next frame. On the very first call this moves the state out of None,
            // and the method returns null because no frame has been copied yet.
            this.state = VideoWorker.ImageState.Waiting;

            return this.outputImage;
        }
    }
}
