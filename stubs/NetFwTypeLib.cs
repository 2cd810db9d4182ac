// Stand-in for the Windows Firewall COM interop (NetFwTypeLib), since Windows Firewall is a host this machine lacks.
// The interfaces carry the COM interface ids and are called through IDispatch, so a real HNetCfg object can be cast to
// them on Windows. The NetFw* classes below implement them in memory (rules shared by the whole process) for other hosts.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17
    }

    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2
    }

    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_ALLOW = 1
    }

    public enum NET_FW_PROFILE_TYPE2_
    {
        NET_FW_PROFILE2_DOMAIN = 1,
        NET_FW_PROFILE2_PRIVATE = 2,
        NET_FW_PROFILE2_PUBLIC = 4
    }

    [ComImport, Guid("98325047-C671-4174-8D81-DEFCD3F03186"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwPolicy2
    {
        /// <summary>Bit mask of the active NET_FW_PROFILE_TYPE2_ profiles.</summary>
        [DispId(1)]
        int CurrentProfileTypes { get; }

        [DispId(2)]
        bool get_FirewallEnabled(NET_FW_PROFILE_TYPE2_ profileType);

        [DispId(7)]
        INetFwRules Rules { get; }
    }

    [ComImport, Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwRules : IEnumerable
    {
        [DispId(2)]
        void Add(INetFwRule rule);

        /// <summary>Removes one rule with this name.</summary>
        [DispId(3)]
        void Remove(string name);

        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwRule
    {
        [DispId(1)]
        string Name { get; set; }

        [DispId(2)]
        string Description { get; set; }

        [DispId(3)]
        string ApplicationName { get; set; }

        [DispId(5)]
        int Protocol { get; set; }

        [DispId(8)]
        string LocalAddresses { get; set; }

        [DispId(9)]
        string RemoteAddresses { get; set; }

        [DispId(10)]
        string IcmpTypesAndCodes { get; set; }

        [DispId(11)]
        NET_FW_RULE_DIRECTION_ Direction { get; set; }

        [DispId(14)]
        bool Enabled { get; set; }

        [DispId(18)]
        NET_FW_ACTION_ Action { get; set; }
    }

    /// <summary>
    /// In-memory policy: the firewall counts as on in the public profile, and every instance
    /// sees the same rules.
    /// </summary>
    public class NetFwPolicy2 : INetFwPolicy2
    {
        private static readonly NetFwRules rules = new NetFwRules();

        public int CurrentProfileTypes
        {
            get { return (int)NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC; }
        }

        public bool get_FirewallEnabled(NET_FW_PROFILE_TYPE2_ profileType)
        {
            return true;
        }

        public INetFwRules Rules
        {
            get { return rules; }
        }
    }

    public class NetFwRules : INetFwRules
    {
        private readonly List<INetFwRule> list = new List<INetFwRule>();

        public void Add(INetFwRule rule)
        {
            lock (list)
            {
                list.Add(rule);
            }
        }

        public void Remove(string name)
        {
            lock (list)
            {
                int index = list.FindIndex(rule => rule.Name == name);
                if (index >= 0)
                {
                    list.RemoveAt(index);
                }
            }
        }

        /// <summary>Enumerates a copy, so rules may be added or removed meanwhile.</summary>
        public IEnumerator GetEnumerator()
        {
            lock (list)
            {
                return list.ToArray().GetEnumerator();
            }
        }
    }

    public class NetFwRule : INetFwRule
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ApplicationName { get; set; }
        public int Protocol { get; set; }
        public string LocalAddresses { get; set; }
        public string RemoteAddresses { get; set; }
        public string IcmpTypesAndCodes { get; set; }
        public NET_FW_RULE_DIRECTION_ Direction { get; set; }
        public bool Enabled { get; set; }
        public NET_FW_ACTION_ Action { get; set; }
    }
}
