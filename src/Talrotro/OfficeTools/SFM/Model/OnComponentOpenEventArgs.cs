/*
 * Event data that carries one component name; the Excel and PowerPoint components raise it with
 * the workbook or presentation name.
 */
using System;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class OnComponentOpenEventArgs : EventArgs
    {
        private readonly string _componentName;

        public OnComponentOpenEventArgs(string componentName)
        {
            _componentName = componentName;
        }

        public string ComponentName
        {
            get { return _componentName; }
        }
    }
}
