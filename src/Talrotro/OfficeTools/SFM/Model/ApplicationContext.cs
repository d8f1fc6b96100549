/*
 * Plain holder for an application context string paired with an application ID and a machine
 * number.
 */
using System;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class ApplicationContext
    {
        public string AppContext { get; set; }

        public int ApplicationId { get; set; }

        public int ApplicationMachineNumber { get; set; }
    }
}
