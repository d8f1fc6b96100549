// Stand-in for the host's adapter (Talrotro.Util.ServiceAdapters): a plain stand-in of the smart
// client host that loads the plug-in. The cookie the host hands over carries the init parameters,
// the Office moniker and type, and the host's callbacks for Close and one-way messages.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Talrotro.Util.ServiceAdapters
{
    public enum OfficeApplicationType
    {
        Excel,
        Word,
        PowerPoint
    }

    public static class UserInterfaceHostMessages
    {
        public const string ReservedKeyOfficeApplicationName = "OfficeApplicationName";
        public const string ReservedKeyURLPath = "URLPath";
    }

    public interface IUserInterfaceHostEventSink
    {
        bool OnApplicationCloseRequested(object requestCorrelator, IDictionary<string, string> args);
        void OnRemoteCloseRequested(object requestCorrelator, IDictionary<string, string> args);
        void OnActivateRequested(object requestCorrelator, IDictionary<string, string> args);
        void OnDeactivateRequested(IDictionary<string, string> args);
        void OnDisplayHelp(IDictionary<string, string> args);
        void OnInitialize(IDictionary<string, string> args);
        void OnFinalize(IDictionary<string, string> args);
    }

    /// <summary>What the host passes as the cookie of CreateRootElement.</summary>
    public class SmartClientHostCookie
    {
        public IDictionary<string, string> InitializationParameters { get; set; }
        public string OfficeApplicationMoniker { get; set; }
        public OfficeApplicationType OfficeApplicationType { get; set; }
        /// <summary>Closes the host's window.</summary>
        public Action<bool> Close { get; set; }
        /// <summary>Receives the plug-in's one-way messages.</summary>
        public Action<Dictionary<string, string>> OnewayMessage { get; set; }
    }

    public class SmartClientHostAdapter
    {
        private readonly SmartClientHostCookie _cookie;
        private readonly SynchronizationContext _context;

        public SmartClientHostAdapter(object cookie, SynchronizationContext context, IUserInterfaceHostEventSink sink)
        {
            _cookie = cookie as SmartClientHostCookie ?? new SmartClientHostCookie();
            _context = context;
        }

        public IDictionary<string, string> InitializationParameters
        {
            get { return _cookie.InitializationParameters ?? (_cookie.InitializationParameters = new Dictionary<string, string>()); }
        }

        public string OfficeApplicationMoniker
        {
            get { return _cookie.OfficeApplicationMoniker; }
        }

        public OfficeApplicationType OfficeApplicationType
        {
            get { return _cookie.OfficeApplicationType; }
        }

        public void Close(bool isSuccess)
        {
            if (_cookie.Close != null)
            {
                _cookie.Close(isSuccess);
            }
        }

        public void SendOnewayMessage(Dictionary<string, string> message)
        {
            if (_cookie.OnewayMessage != null)
            {
                _cookie.OnewayMessage(message);
            }
        }

        /// <summary>Posts (or, when synchronous, sends) the call to the captured UI context.</summary>
        public void MarshallCallToUIThread(SendOrPostCallback call, object state, bool synchronous)
        {
            if (_context == null)
            {
                call(state);
            }
            else if (synchronous)
            {
                _context.Send(call, state);
            }
            else
            {
                _context.Post(call, state);
            }
        }
    }
}
