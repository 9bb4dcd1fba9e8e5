/*
 * Keeps trying to connect the scanner device in the background. The static constructor builds the
 * single instance, which logs start-up, starts VisionkitLogger and subscribes to the device's
 * static transition events. Start launches a loop that calls Device.Connect every 2.5 s while
 * TryToConnect is set. A Disconnect transition that begins clears the flag, and reaching
 * Disconnected or Error sets it again. Stop cancels the loop through the token created by Start,
 * so Start must run first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MikroCAD
{
    class ScannerConnector : IDisposable
    {
        private static CancellationTokenSource _stop_token;
        /// <summary>
        /// Pause after every loop pass, whether or not a connect was attempted.
        /// </summary>
        private static int TimeBetweenConnectionAttemptsMS = 2500;

        public static ScannerConnector Instance
        {
            get;
            private set;
        }

        static ScannerConnector()
        {
            Instance = new ScannerConnector();
        }

        MikroCADDevice Device = new MikroCADDevice();

        ScannerConnector()
        {
            Common.Report.Info(Messages.ApplicationStart);

            VisionkitLogger.StartListening();

            this.TryToConnect = true;
            MikroCADDevice.TransitionCompletedEvent += MikroCADDevice_TransitionCompletedEvent;
            MikroCADDevice.TransitionBeginEvent += MikroCADDevice_TransitionBegin;
        }

        /// <summary>
        /// Removes the handlers from the static events, which would otherwise keep referencing this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            MikroCADDevice.TransitionCompletedEvent -= MikroCADDevice_TransitionCompletedEvent;
            MikroCADDevice.TransitionBeginEvent -= MikroCADDevice_TransitionBegin;
        }

        /// <summary>
        /// Cleared when a Disconnect transition begins, so retries pause. Set again when the device
        /// reaches Disconnected or Error.
        /// </summary>
        bool TryToConnect;

        void MikroCADDevice_TransitionBegin(object sender, MikroCADDevice.TransitionEventArgs e)
        {
            if (e.EventId == MikroCADDevice.Events.Disconnect)
            {
                this.TryToConnect = false;
            }
        }

        void MikroCADDevice_TransitionCompletedEvent(object sender, MikroCADDevice.TransitionCompletedEventArgs e)
        {
            if (e.NewStateId == MikroCADDevice.States.Disconnected || e.NewStateId == MikroCADDevice.States.Error)
            {
                this.TryToConnect = true;
            }
        }

        public void Start()
        {
            using (new Common.Report.Quiet())
            {
                Common.Report.Info("Start connector thread");
            }

            CancellationToken token;
            // Locking on the singleton, as Stop also does, keeps the token source from being
            // replaced while it is being cancelled.
            lock (ScannerConnector.Instance)
            {
                _stop_token = new CancellationTokenSource();
                token = _stop_token.Token;
            }

            Task.Factory.StartNew(() =>
                {
                    // Cancellation is checked only here, so the loop can end up to one Connect
                    // call plus one 2.5 s sleep after Stop.
                    while (!token.IsCancellationRequested)
                    {
                        if(TryToConnect)
                        {
                            this.Device.Connect();
                        }
                        System.Threading.Thread.Sleep(TimeBetweenConnectionAttemptsMS);
                    }
                }).ContinueWith(task =>
                     {
                         try
                         {
                             // Wait rethrows a fault of the loop as an AggregateException. Each
                             // inner exception is logged, and returning true marks it handled so
                             // nothing is rethrown.
                             task.Wait();
                         }
                         catch (AggregateException exc)
                         {
                             exc.Handle(x =>
                             {
                                 Common.Report.Error(Errors.ExcInConnectorThread, x.Message);
                                 return true;
                             });
                         }
                         finally
                         {
                             // This sits in finally, so the end is logged whether the loop was
                             // cancelled or faulted.
                             using (new Common.Report.Quiet())
                             {
                                 Common.Report.Info("Connector thread done");
                             }
                         }
                     });
        }

        public void Stop()
        {
            lock (ScannerConnector.Instance)
            {
                _stop_token.Cancel();
            }
        }
    }
}
