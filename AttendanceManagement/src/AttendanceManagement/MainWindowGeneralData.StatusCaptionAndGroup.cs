/*
 * Holds the status caption and chosen HR group that the main window binds to, and clears each
 * non-null caption after a delay. Setting a new caption raises a change notification and starts a
 * background countdown. Only one countdown runs at a time, and when it ends it empties whatever
 * caption is current, which is not necessarily the one that started it. The delay is 10 seconds
 * for captions whose text before the first '|' is Status or CloseComplete, and 5 seconds
 * otherwise.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using HRProxyClient;

using MDBaaSCommonLibForWindows.ForDataContext;
using AttendanceManagement;

namespace AttendanceManagement
{
    public partial class MainWindowGeneralData : ObservableObject
    {
        #region StatusCaption
        /// <summary>
        /// CloseCompleteは最悪無くても良いが切り分けのために残す
        /// </summary>
        enum MessageType
        {
            /// <summary>
            /// Only the member names matter here: StepStatusCaptionTask compares them, through
            /// nameof, with the text before the first '|' of a caption.
            /// </summary>
            Status,
            CloseComplete
        }

        private string _StatusCaption = string.Empty;


        public string StatusCaption
        {
            get {
                return _StatusCaption;
            }
            set
            {
                // Equal values return early, so assigning the same text neither raises a
                // notification nor tries to restart the countdown.
                if (_StatusCaption == value)
                {
                    return;
                }

                _StatusCaption = value;
                RaisePropertyChanged();

                if (value != null)
                {
                    StartCleanupMessageTimeer();
                }
            }
        }
        #endregion
        #region StatusCaption Timer
        public async void StartCleanupMessageTimeer()
        {
            // The countdown sleeps on a thread-pool thread, so the UI thread never blocks; because
            // the method is async void, callers cannot await it or observe its errors.
            await Task.Run(() => StepStatusCaptionTask());
        }

        private void StepStatusCaptionTask()
        {

            if (StatusCaptionTimerIsStarted == true)
            {
                //  前回の待ちが終わってないのでこの状態に達するといつかは無地になるのでとりあえず見送る
                return;
            }

            StatusCaptionTimerIsStarted = true;

            int count_down_second;

            switch (StatusCaption)
            {
                // A caption cleared to null meanwhile needs no countdown; the started flag is
                // reset so a later caption can start one.
                case null:
                    StatusCaptionTimerIsStarted = false;
                    return;
                default:
                    // Only the part before the first '|' picks the duration: "Status|Saved" gives
                    // 10 seconds, while a caption with no known prefix gives 5.
                    switch (StatusCaption.Split(new[] { '|' }, 2)[0])
                    {
                        case nameof(MessageType.CloseComplete):
                            count_down_second = 10;
                            break;

                        case nameof(MessageType.Status):
                            count_down_second = 10;
                            break;

                        default:
                            count_down_second = 5;
                            break;
                    }
                    break;

            }   //  switch(StatusCaption)


            while (true)
            {
                // Each pass sleeps one second, so a count of 10 waits about ten seconds before the
                // caption is read again.
                if (count_down_second <= 0)
                {
                    break;
                }

                count_down_second--;

                System.Threading.Thread.Sleep(1000);
            }   //  while


            // The caption is read again here because it may have changed or been set to null
            // during the wait.
            switch(StatusCaption)
            {
                case null:
                    StatusCaptionTimerIsStarted = false;
                    return;
            }

            switch (StatusCaption.Split('|')[0])
            {
                case nameof(MessageType.CloseComplete):
                    StatusCaption = string.Empty;
                    break;

                case nameof(MessageType.Status):
                    StatusCaption = string.Empty;
                    break;


                default:
                    StatusCaption = string.Empty;
                    break;
            }

            // Reset only at the end, so a caption set during the wait cannot start a second
            // countdown.
            StatusCaptionTimerIsStarted = false;
        }   //  StepStatusCaptionTask
        #endregion

        private bool StatusCaptionTimerIsStarted { get; set; } = false;

        #region HRGroup
        private HRGroupData _HRGroup = null;
        /// <summary>
        /// Unlike StatusCaption, this setter raises a notification even when the same group is
        /// assigned again.
        /// </summary>
        public HRGroupData HRGroup
        {
            get
            {
                return _HRGroup;
            }
            set
            {
                _HRGroup = value;
                RaisePropertyChanged();
            }
        }
        #endregion
    }   //  MainWindowGeneralData
}
