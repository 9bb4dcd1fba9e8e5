/*
 * Delivers live camera images to subscribers by polling one VideoWorker per distinct device, with
 * at most one image per timer tick. A single static instance keeps a sorted map from each device's
 * ToString() text to a WorkerInfo, which holds that device's worker and its multicast listener
 * delegate. AddListener creates a map entry on a device's first subscription and starts a shared
 * Windows Forms timer. RemoveListener shuts a worker down when its last listener leaves and stops
 * the timer once the map is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MikroCAD
{
    /// <summary>
    /// Singleton class that it manages VideoManager threads
    /// </summary>
    public class VideoManager
    {
        #region internal class
        /// <summary>
        /// Pairs one device with the worker that polls it and the delegate that holds every
        /// listener for that device. The delegate field is private, so only the owner can raise it,
        /// through CallImageReceived.
        /// </summary>
        private class WorkerInfo
        {
            internal readonly MikroCADDevice Scanner;
            internal readonly VideoWorker worker;
            // Service the Image event like this so only the VideoManager class can call CallImageReceived
            private ImageEventHandler imageReceived;
            internal event ImageEventHandler ImageReceived
            {
                // Swaps in the combined delegate with a compare-and-exchange retry loop. If
                // another thread replaced the field between the read and the exchange, the
                // exchange returns that newer value and the loop repeats with it, so no
                // subscription is lost.
                add
                {
                    ImageEventHandler prevHandler;
                    ImageEventHandler curHandler = imageReceived;
                    do
                    {
                        prevHandler = curHandler;
                        ImageEventHandler newHandler = (ImageEventHandler)Delegate.Combine(prevHandler, value);
                        curHandler = Interlocked.CompareExchange(ref imageReceived, newHandler, prevHandler);
                    } while (curHandler != prevHandler);
                }
                remove
                {
                    ImageEventHandler prevHandler;
                    ImageEventHandler curHandler = imageReceived;
                    do
                    {
                        prevHandler = curHandler;
                        ImageEventHandler newHandler = (ImageEventHandler)Delegate.Remove(prevHandler, value);
                        curHandler = Interlocked.CompareExchange(ref imageReceived, newHandler, prevHandler);
                    } while (curHandler != prevHandler);
                }
            }
            internal WorkerInfo(MikroCADDevice scanner, ImageEventHandler listener)
            {
                Scanner = scanner;
                worker = new VideoWorker(Scanner);
                ImageReceived += listener;
            }
            internal void CallImageReceived(Bitmap bmp)
            {
                // Copying the field to a local first means a concurrent removal of the last
                // listener cannot turn the null check and the call into a call on null.
                ImageEventHandler handler = imageReceived;
                if (handler != null)
                {
                    handler(bmp);
                }
            }
            internal int numListeners
            {
                get
                {
                    ImageEventHandler t = imageReceived;
                    return (t == null) ? 0 : t.GetInvocationList().Length;
                }
            }
        }
        #endregion

        #region variable and constants
        public delegate void ImageEventHandler(Bitmap bmp);
        private static readonly VideoManager manager = new VideoManager();

        /// <summary>
        /// Keyed by ToKey, so two device objects with the same ToString() text share one worker.
        /// The SortedList order fixes the polling order, and currentVideo is an index into it.
        /// </summary>
        readonly SortedList<string, WorkerInfo> workers = new SortedList<string, WorkerInfo>();
        /// <summary>
        /// Position in workers where the next tick starts its search. After removals it can exceed
        /// Count; the next tick then finds nothing and resets it to 0.
        /// </summary>
        int currentVideo = 0;
        System.Windows.Forms.Timer liveVideoTimer;
        /*
         * Creates a string for inserting the camera to the map
         */
        static string ToKey(MikroCADDevice scanner)
        {
            return scanner.ToString();
        }
        #endregion

        #region constructor
        /// <summary>
        /// Constructor (private, so only one object can be created of this class)
        /// </summary>
        private VideoManager()
        {
        }
        #endregion

        #region methods (private)
        private bool InternalAddListener(MikroCADDevice scanner, ImageEventHandler listener)
        {
            if (listener == null) return false;

            string key = ToKey(scanner);
            if (!manager.workers.ContainsKey(key))
            {
                // The WorkerInfo constructor already subscribes the listener. The removal and
                // re-add below therefore leave it subscribed exactly once, whether the entry is
                // new or the listener was already registered.
                manager.workers.Add(key, new WorkerInfo(scanner, listener));
            }
            manager.workers[key].ImageReceived -= listener;
            manager.workers[key].ImageReceived += listener;
            // The timer is created on the first subscription and dropped when the last worker
            // goes, so no ticks run while nothing listens.
            if (liveVideoTimer == null)
            {
                liveVideoTimer = new System.Windows.Forms.Timer();
                liveVideoTimer.Interval = ApplicationSettings.Instance.Cameras_LiveView_Interval;
                liveVideoTimer.Tick += LiveVideoTimerTick;
                liveVideoTimer.Start();
            }
            return true;
        }

        private bool InternalRemoveListener(MikroCADDevice scanner, ImageEventHandler listener)
        {
            string key = ToKey(scanner);
            WorkerInfo info;
            // An unknown device, or a listener that is not subscribed, changes nothing, and the
            // method still reports true.
            if (workers.TryGetValue(key, out info))
            {
                info.ImageReceived -= listener;
                if (info.numListeners == 0)
                {
                    info.worker.ShutDown();
                    workers.Remove(key);
                }
            }
            if (workers.Count == 0)
            {
                if (liveVideoTimer != null)
                {
                    liveVideoTimer.Stop();
                    liveVideoTimer = null;
                }
            }
            return true;
        }

        private void LiveVideoTimerTick(object sender, EventArgs e)
        {
            // Re-reading the interval on each tick lets a changed setting take effect without
            // restarting live view.
            liveVideoTimer.Interval = ApplicationSettings.Instance.Cameras_LiveView_Interval;
            // Only the first worker from currentVideo onward that returns a bitmap is served. With
            // three workers and currentVideo 1: if worker 1 returns null and worker 2 returns an
            // image, worker 2's listeners get it and currentVideo becomes 3. On the next tick the
            // loop body does not run and currentVideo falls back to 0, so that tick delivers
            // nothing.
            for (int i = currentVideo; i < workers.Count; i++)
            {
                WorkerInfo info = workers.Values[i];
                Bitmap bmp = info.worker.UpdateVideo();
                if (bmp != null)
                {
                    info.CallImageReceived(bmp);
                    currentVideo = i + 1;
                    return;
                }
            }
            currentVideo = 0;
        }
        #endregion

        #region methods (public)
        public static bool AddListener(MikroCADDevice scanner, ImageEventHandler listener)
        {
            return manager.InternalAddListener(scanner, listener);
        }
        public static bool RemoveListener(MikroCADDevice scanner, ImageEventHandler listener)
        {
            return manager.InternalRemoveListener(scanner, listener);
        }
        public static void ShutDown()
        {
            foreach (KeyValuePair<string, WorkerInfo> t in manager.workers)
            {
                t.Value.worker.ShutDown();
            }
            manager.workers.Clear();
            if (manager.liveVideoTimer != null)
            {
                manager.liveVideoTimer.Stop();
                manager.liveVideoTimer = null;
            }
        } 
        #endregion
    }
}
