// Stand-in for the interop assembly of the Crystal report control (namespace Crystal), a report
// engine that comes from no served package. FmChatAssuntos.Impressao creates a CrystalReport and
// sets its Connect; only that member is here, and it prints nothing.

namespace Crystal
{
    public class CrystalReport
    {
        public string Connect { get; set; }
    }
}
