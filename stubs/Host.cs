// Stand-in host program and its server, the library's example.

namespace DRAVALIN.Stubs;

public class XmlServer : WFServerProxyBase
{
    private readonly DataSet data = new();
    private readonly string file;

    public XmlServer(string file)
    {
        this.file = file;
        data.ReadXml(file);
    }

    public override DataTable GetTableForEdit(string tableName) => data.Tables[tableName];

    public override bool WriteTable(DataTable table)
    {
        data.WriteXml(file);
        return true;
    }

    [STAThread]
    public static void Main(string[] args)
    {
        CurrentServer = new XmlServer(args[0]);
        WFCommon.UserRights = (NamedUserRights)Enum.Parse(typeof(NamedUserRights), args[3]);
        UIMono ui = new(true);
        string name = "", password, old;
        Console.WriteLine($"Logon {ui.Logon(ref name, out password, false, args[1].Split(','), "登录")} {name} {password}");
        Console.WriteLine($"UserNewPassword {ui.UserNewPassword(out old, out password)} {old} {password}");
        Console.WriteLine($"SelectGroundId {ui.SelectGroundId(new(args[2].Split(',')), "", null)}");
        DataTable table = CurrentServer.GetTableForEdit("PrintParameter");
        Console.WriteLine("PrintParameterModify " + ui.PrintParameterModify(new() { ParameterTable = table }, true));
        ui.RunningModeEditFormShow(null);
    }
}
