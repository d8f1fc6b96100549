/*
 * Carries the result string that a view model reports when it asks its dialog to close, such as
 * "OK" or "Cancel".
 */
using System;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    public class OnClosingRequiredEventArgs : EventArgs
    {
        private readonly string _dialogResult;

        public OnClosingRequiredEventArgs(string dialogResult)
        {
            _dialogResult = dialogResult;
        }

        public string DialogResult
        {
            get { return _dialogResult; }
        }
    }
}
