using System;
using System.Collections.Generic;
using NetFwTypeLib;
using NLog;

namespace QuavoVia.Core
{
    /// <summary>
    /// Windows Firewall rules through the HNetCfg COM objects named by their CLSIDs. On other
    /// hosts the in-memory stand-in of NetFwTypeLib is used: COM activation aborts the Mono
    /// runtime, so it must never run there. Every failure is logged, never thrown.
    /// </summary>
    public class FirewallManagement
    {
        private static readonly Logger logger = LogManager.GetLogger("Firewall");

        private readonly string policyClsid;
        private readonly string ruleClsid;

        public FirewallManagement(string _policyClsid, string _ruleClsid)
        {
            policyClsid = _policyClsid;
            ruleClsid = _ruleClsid;
        }

        /// <summary>
        /// The COM object of the CLSID on Windows, otherwise the stand-in.
        /// </summary>
        private static object CreateObject(string clsid, Func<object> standIn)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(clsid)));
            }
            return standIn();
        }

        private INetFwPolicy2 GetPolicy()
        {
            return (INetFwPolicy2)CreateObject(policyClsid, () => new NetFwPolicy2());
        }

        private INetFwRule NewRule()
        {
            INetFwRule rule = (INetFwRule)CreateObject(ruleClsid, () => new NetFwRule());
            rule.Enabled = true;
            rule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            return rule;
        }

        /// <summary>
        /// Inbound ICMP rule. protocolSpec is netsh-style "icmpv4:type,code", e.g. "icmpv4:8,any"
        /// for echo requests of any code.
        /// </summary>
        public void AddRuleByNameIfNotExists(string name, string protocolSpec)
        {
            try
            {
                if (CheckRuleExists(name))
                {
                    return;
                }
                INetFwRule rule = NewRule();
                rule.Name = name;
                rule.Protocol = 1; // ICMPv4
                rule.IcmpTypesAndCodes = protocolSpec.Split(':')[1].Replace("any", "*").Replace(',', ':');
                rule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                GetPolicy().Rules.Add(rule);
            }
            catch (Exception ex)
            {
                logger.Error("Can not add rule " + name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Inbound rule that lets the program receive through the firewall.
        /// </summary>
        public void RuleAllowAppVia(string name, string exePath)
        {
            try
            {
                if (CheckRuleExists(name))
                {
                    return;
                }
                INetFwRule rule = NewRule();
                rule.Name = name;
                rule.ApplicationName = exePath;
                rule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                GetPolicy().Rules.Add(rule);
            }
            catch (Exception ex)
            {
                logger.Error("Can not add rule " + name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Keys: RuleName, RuleDescription, RemoteIpAddress, LocalIpRanges (strings), Protocol
        /// (NET_FW_IP_PROTOCOL_), Direction (NET_FW_RULE_DIRECTION_), Action (NET_FW_ACTION_).
        /// </summary>
        public void CreateNewRule(Dictionary<string, object> properties)
        {
            try
            {
                INetFwRule rule = NewRule();
                rule.Name = (string)properties["RuleName"];
                rule.Description = (string)properties["RuleDescription"];
                rule.RemoteAddresses = (string)properties["RemoteIpAddress"];
                rule.LocalAddresses = (string)properties["LocalIpRanges"];
                rule.Protocol = (int)(NET_FW_IP_PROTOCOL_)properties["Protocol"];
                rule.Direction = (NET_FW_RULE_DIRECTION_)properties["Direction"];
                rule.Action = (NET_FW_ACTION_)properties["Action"];
                GetPolicy().Rules.Add(rule);
            }
            catch (Exception ex)
            {
                logger.Error("Can not create rule: " + ex.Message);
            }
        }

        /// <summary>
        /// Removes every rule with this name.
        /// </summary>
        public void DeleteRuleExists(string name)
        {
            try
            {
                INetFwRules rules = GetPolicy().Rules;
                while (CheckRuleExists(name))
                {
                    rules.Remove(name);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Can not delete rule " + name + ": " + ex.Message);
            }
        }

        public bool CheckRuleExists(string name)
        {
            try
            {
                foreach (INetFwRule rule in GetPolicy().Rules)
                {
                    if (rule.Name == name)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Can not read the rules: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// True when the firewall is on in one of the active profiles.
        /// </summary>
        public bool CheckStatusFirewall()
        {
            try
            {
                INetFwPolicy2 policy = GetPolicy();
                foreach (NET_FW_PROFILE_TYPE2_ profile in Enum.GetValues(typeof(NET_FW_PROFILE_TYPE2_)))
                {
                    if ((policy.CurrentProfileTypes & (int)profile) != 0 && policy.get_FirewallEnabled(profile))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Can not read the firewall state: " + ex.Message);
            }
            return false;
        }
    }
}
