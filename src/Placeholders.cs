namespace RalnoNix
{
    using System.Windows.Forms;
    using RalnoNix.Data;
    public class Frm_EditChn : Form { public Frm_EditChn(DataChnInfo[] d, Frm_Channel c) {} }
    public class FormCom : Form { public string portName; public FormCom(string p) { portName = p; } }
    public class Frm_About : Form { }
}
