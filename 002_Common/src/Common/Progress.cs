/*
 * Tracks progress over one or more channels, each with its own step count and current step, and
 * publishes the combined percentage as the progressValue data item. A value of exactly 100 means
 * idle: SetStepCount and Clear set it, Start drops it to 0, and SetStep, SetStepNext and Finished
 * raise it again. Cancelling raises OnCancelProgress with false, then a one-second timer forces
 * 100 and raises it again with true. The usual order of calls is SetSize, SetStepCount per
 * channel, Start, the step calls, then Finished.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Common
{
    public class Progress : ElementDataItems
    {
        public ValidByte size;

        public ValidByte progressValue;

        public event CancelProgressEventHandler OnCancelProgress;

        /// <summary>
        /// One-shot timer created by CancelAction. While it is non-null, a further CancelAction
        /// starts no new timer.
        /// </summary>
        public Timer timeOutTimer = null;

        /// <summary>
        /// SetSize keeps this list the same length as size. Methods index it by channel only after
        /// checking the channel against size.Wert.
        /// </summary>
        private List<ProgressChannel> progressChannel = new List<ProgressChannel>();

        private class ProgressChannel
        {
            public uint stepCount;
            public uint step;
        }

        /// <summary>
        /// Descriptor list shared by all instances and built once by InitClass.
        /// </summary>
        private static DataItemDiscriptorList dataItemList;

        public byte Size
        {
            get
            {
                return this.size.Wert;
            }
            set
            {
                // Delegates to SetSize, which ignores a value of 0.
                this.SetSize(value);
            }
        }

        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("size"));
                dataItemList.list.Add(new DataItemDiscriptor("progressValue"));
            }
        }

        private void Initialize(double initialValue)
        {
            if (dataItemList == null)
            {
                InitClass();
            }

            xmlName = "Progress";
            this.name = "Progress";

            // ValidWert is set before SetSize runs, and SetSize(1) then creates the single channel
            // because the list is still empty.
            this.size = new ValidByte(dataItemList.GetDataItemByName("size"), this);
            this.size.ValidWert = 1;
            this.dataItems.Add(size);

            this.progressValue = new ValidByte(dataItemList.GetDataItemByName("progressValue"), this);
            // The default of 100 from the parameterless constructor starts the object idle, so
            // IsFree stays true until Start.
            this.UpdateProgress(initialValue);
            this.dataItems.Add(progressValue);

            this.progressChannel = new List<ProgressChannel>();

            this.SetSize(1);
        }

        public Progress()
        {
            Initialize(100);
        }

        public Progress(double initialValue)
        {
            Initialize(initialValue);
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, Boolean onlyDefault, int deep, int deepMax)
        {
            // Adds this class's descriptors only for nesting depths 1 through deepMax, while the
            // base call always runs.
            if (deep <= deepMax && deep > 0)
            {
                list.AddList(dataItemList);
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Values of 100 or more are clamped to 100 and dispose a pending cancel timer. Other
        /// values are truncated by the byte cast; for example, 57.9 is stored as 57.
        /// </summary>
        public virtual void UpdateProgress(double prozent)
        {
            if (prozent >= 100)
            {
                if (timeOutTimer != null)
                {
                    try
                    {
                        timeOutTimer.Dispose();
                    }
                    catch
                    {
                    }
                    timeOutTimer = null;
                }
                prozent = 100;
            }
            this.progressValue.ValidWert = (byte)prozent;
        }

        public virtual void CancelAction()
        {
            if (OnCancelProgress != null)
            {
                OnCancelProgress(false);
                if (timeOutTimer == null)
                {
                    // The timer is due after 1000 ms with period -1, which is Timeout.Infinite, so
                    // TimeOutAction runs once on a thread-pool thread.
                    timeOutTimer = new Timer(this.TimeOutAction, null, 1000, -1);
                }
            }
        }

        /// <summary>
        /// Forces progress to 100 whether or not the cancelled work reported completion, then
        /// raises OnCancelProgress with true.
        /// </summary>
        public void TimeOutAction(object state)
        {
            timeOutTimer.Dispose();
            timeOutTimer = null;
            this.UpdateProgress(100);
            if (OnCancelProgress != null)
            {
                OnCancelProgress(true);
            }
        }

        /// <summary>
        /// Grows by appending fresh channels or shrinks by removing from the end; for example,
        /// going from 3 to 1 removes indices 2 and 1. A size of 0, or the current size, changes
        /// nothing, and channels that remain keep their counts.
        /// </summary>
        public void SetSize(byte s)
        {
            if (this.progressChannel.Count != s)
            {
                if (s > 0)
                {
                    if (this.progressChannel.Count < s)
                    {
                        for (byte i = (byte)this.progressChannel.Count; i < s; i++)
                        {
                            ProgressChannel pChannel = new ProgressChannel();
                            this.progressChannel.Add(pChannel);
                        }
                    }
                    else
                    {
                        for (byte i = (byte)this.progressChannel.Count; i > s; i--)
                        {
                            this.progressChannel.RemoveAt(i - 1);
                        }
                    }
                    size.ValidWert = s;
                }
            }
        }

        public void Clear()
        {
            for (byte i = 0; i < this.size.Wert; i++)
            {
                this.progressChannel[i].stepCount = 0;
                this.progressChannel[i].step = 0;
            }
            // Marks the tracker idle after zeroing every channel.
            this.UpdateProgress(100);
        }

        public void SetStepCount(byte channel, uint stepCout)
        {
            if (channel < this.size.Wert)
            {
                // A new step count forces the tracker idle, so Start must follow before the
                // percentage drops again.
                if (this.progressValue.Wert != 100)
                {
                    this.UpdateProgress(100);
                }
                this.progressChannel[channel].stepCount = stepCout;
                this.progressChannel[channel].step = 0;
            }
        }

        public void SetStep(byte channel, uint step)
        {
            if (channel < this.size.Wert)
            {
                // A step above the channel's count is clamped to that count, so no channel
                // contributes more than its share.
                if (step <= this.progressChannel[channel].stepCount)
                {
                    this.progressChannel[channel].step = step;
                }
                else
                {
                    this.progressChannel[channel].step = this.progressChannel[channel].stepCount;
                }

                uint curStep = 0;
                uint maxStep = 0;

                // Weights each channel by its step count. With counts 4 and 6 and steps 2 and 3,
                // the result is 5 * 100 / 10 = 50.
                for (byte i = 0; i < this.size.Wert; i++)
                {
                    curStep = curStep + progressChannel[i].step;
                    maxStep = maxStep + progressChannel[i].stepCount;
                }

                this.UpdateProgress(maxStep == 0 ? 100 : curStep * 100.0 / maxStep);
            }
        }

        public void Start()
        {
            if (this.size.Wert == 0)
            {
                return;
            }
            
            // All channels but the last are reset directly. SetStep on the last one then resets it
            // and recomputes the percentage in one call.
            for (byte i = 0; i < this.size.Wert - 1; i++)
            {
                this.progressChannel[i].step = 0;
            }
            this.SetStep((byte)(this.size.Wert - 1), 0);
        }

        public void SetStepNext(byte channel)
        {
            if (channel < this.size.Wert)
            {
                // Does nothing once the channel has reached its count.
                if (this.progressChannel[channel].step < this.progressChannel[channel].stepCount)
                {
                    this.SetStep(channel, this.progressChannel[channel].step + 1);
                }
            }
        }

        public void SetStepFinished(byte channel)
        {
            if (channel < this.size.Wert)
            {
                this.SetStep(channel, this.progressChannel[channel].stepCount);
            }
        }
        
        public void Finished()
        {
            if (this.size.Wert == 0)
            {
                return;
            }

            for (byte i = 0; i < this.size.Wert - 1; i++)
            {
                this.progressChannel[i].step = this.progressChannel[i].stepCount;
            }
            this.SetStep((byte)(this.size.Wert - 1), this.progressChannel[this.size.Wert - 1].stepCount);
        }

        /// <summary>
        /// True only at exactly 100, that is, before Start and after Finished, Clear, SetStepCount
        /// or a cancel timeout.
        /// </summary>
        public Boolean IsFree()
        {
            if (this.progressValue.Wert == 100)
            {
                return true;
            }
            return false;
        }
    }
}
