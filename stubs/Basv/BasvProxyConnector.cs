// Stand-in for the SFM service's connector (Talrotro.OfficeTools.DataModel.Basv): a small working
// replacement. Each request and answer goes through XmlSerializer as it would over the wire, and
// the request is served by the in-process SfmService.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Talrotro.OfficeTools.DataModel.Basv
{
    public interface IServiceInformation
    {
        string Router { get; }
        string ServiceName { get; }
        int MajorVersion { get; }
        int MinorVersion { get; }
    }

    public class ServiceInformation : IServiceInformation
    {
        public ServiceInformation(string router, string serviceName, int majorVersion, int minorVersion)
        {
            Router = router;
            ServiceName = serviceName;
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
        }

        public string Router { get; private set; }
        public string ServiceName { get; private set; }
        public int MajorVersion { get; private set; }
        public int MinorVersion { get; private set; }
    }

    public class BasvProxyConnector<TRequest, TResponse> : IDisposable
    {
        private readonly IServiceInformation _serviceInformation;
        private bool _isDisposed;

        public BasvProxyConnector(IServiceInformation serviceInformation)
        {
            _serviceInformation = serviceInformation;
        }

        public TResponse SendRequest(TRequest request, int timeOut)
        {
            return SendRequest(request, timeOut, true);
        }

        /// <summary>
        /// The in-process service answers at once, so the time-out is never reached and the
        /// request is sent once whatever retry says.
        /// </summary>
        public TResponse SendRequest(TRequest request, int timeOut, bool retry)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(_serviceInformation.ServiceName);
            }
            SFMSVC.Request onWire = Transmit<TRequest, SFMSVC.Request>(request);
            return Transmit<SFMSVC.Response, TResponse>(SfmService.Current.Handle(onWire));
        }

        private static TOut Transmit<TIn, TOut>(TIn message)
        {
            using (MemoryStream wire = new MemoryStream())
            {
                new XmlSerializer(typeof(TIn)).Serialize(wire, message);
                wire.Position = 0;
                return (TOut)new XmlSerializer(typeof(TOut)).Deserialize(wire);
            }
        }

        public void Dispose()
        {
            _isDisposed = true;
        }
    }
}
