/*
 * Wraps a control's SuspendLayout/ResumeLayout pair in a disposable, so layout resumes at the end
 * of a using block. The helper keeps only the latest region: a new Suspend first disposes the old
 * one, so each suspend stays paired with one resume.
 */
using System;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public class LayoutSuspensionHelper<T> where T : System.Windows.Forms.Control
    {
        private readonly T _self;
        private Region _region;

        public LayoutSuspensionHelper(T self)
        {
            _self = self;
        }

        public bool Suspended
        {
            get { return _region != null && !_region.Disposed; }
        }

        public IDisposable Suspend(bool performUpdateAfterResume)
        {
            if (_region != null) _region.Dispose();
            _region = new Region(_self, performUpdateAfterResume);
            return _region;
        }

        private sealed class Region : IDisposable
        {
            private readonly T _self;
            private readonly bool _performUpdateAfterResume;

            public Region(T self, bool performUpdateAfterResume)
            {
                _self = self;
                _performUpdateAfterResume = performUpdateAfterResume;
                Disposed = false;

                _self.SuspendLayout();
            }

            public bool Disposed { get; private set; }

            public void Dispose()
            {
                // Repeat disposals return here, so ResumeLayout runs only once per SuspendLayout.
                if (Disposed) return;

                Disposed = true;

                _self.ResumeLayout(_performUpdateAfterResume);
                // Invalidate always repaints after resuming; Update also paints at once when that
                // was requested.
                _self.Invalidate();
                if (_performUpdateAfterResume) _self.Update();
            }
        }
    }
}
