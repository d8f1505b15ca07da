// Stand-in for the IrisSkin skin engine (Sunisoft.IrisSkin.SkinEngine), which no package
// registry serves. A skin renderer is not rebuilt here: this keeps what the form sets and draws
// nothing, so the form shows with the system's own look.
using System.ComponentModel;
using System.IO;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine(Component form)
        {
        }

        public string SerialNumber { get; set; }

        public string SkinFile { get; set; }

        public Stream SkinStreamMain { get; set; }
    }
}
