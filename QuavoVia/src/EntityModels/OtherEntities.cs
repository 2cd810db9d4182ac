using System.Net.NetworkInformation;

namespace QuavoVia.EntityModels
{
    /// <summary>
    /// A remote parameter (key_name, key_value, type_data).
    /// </summary>
    public class ParamEntity
    {
        public string name;
        public string value;
        public string typeData;
    }

    /// <summary>
    /// Result of a ping to a server; roundTripTime 11010 when timed out.
    /// </summary>
    public class ResultPingEntity
    {
        public long roundTripTime;
        public bool isTimedout;
        public string displayRoundTripTime;
        public IPStatus status;
    }

    /// <summary>
    /// A network adapter saved in the AdaptersDetected file.
    /// </summary>
    public class AdapterEntity
    {
        public string Name;
        public string ID;
    }

    /// <summary>
    /// The location of an IP address, read from the ip-api.com JSON.
    /// </summary>
    public class LocationDetails
    {
        public double lat { get; set; }
        public double lon { get; set; }
    }
}
