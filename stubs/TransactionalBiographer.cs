// Stand-in for the attribute by which the transaction host that loads formatters (that host can't
// be had) finds a protocol's classes.
using System;

namespace TransactionalBiographer
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BioProtocolAttribute : Attribute
    {
        public BioProtocolAttribute(string protocol, string version)
        {
            Protocol = protocol;
            Version = version;
        }

        public string Protocol { get; private set; }
        public string Version { get; private set; }
    }
}
