/*
 * Tests the dialogs of one shared UIMono instance by scripting each modal dialog before the
 * blocking call that opens it. Drive hooks Application.Idle, which fires while the dialog's modal
 * loop waits. On the test thread, the handler finds the modal form, unhooks itself, optionally
 * fills the form and clicks the named button.
 */
using DRAVALIN.Stubs;
using Xunit;

public class UIMonoTests
{
    class Probe : UIMono
    {
        public Probe() : base(true) { }
        public Form Popup => popupWindow;
    }

    static readonly Probe ui = new();
    /// <summary>
    /// This needs exactly one visible splash, which is read once when the class is first used.
    /// </summary>
    static readonly Form splash = Application.OpenForms.OfType<SplashForm>().Single(f => f.Visible);

    // Operates the next dialog of this thread as a person would.
    static void Drive(string button, Action<Form> fill = null)
    {
        Thread thread = Thread.CurrentThread;
        void Idle(object sender, EventArgs e)
        {
            // Idle calls from other threads are ignored.
            Form form = Thread.CurrentThread != thread ? null : Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
            if (form != null)
            {
                Application.Idle -= Idle;
                fill?.Invoke(form);
                form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            }
        }
        Application.Idle += Idle;
    }

    static T Find<T>(Form f) => f.Controls.OfType<T>().First();

    [Fact]
    public void CreatingShowsSplashUntilFirstDialog()
    {
        Assert.True(WFCommon.MessageBox is TouchMessageBox && !ui.Popup.Visible);
        Drive("取消");
        ui.UserNewPassword(out _, out _);
        Assert.True(splash.IsDisposed);
    }

    [Fact]
    public void DialogsReturnWhatIsEntered()
    {
        string shown = null, name = "eve", password;
        Drive("确定", f =>
        {
            shown = Find<ComboBox>(f).Text;
            Find<ComboBox>(f).Text = " amy ";
            Find<TextBox>(f).Text = " pw ";
        });
        Assert.True(ui.Logon(ref name, out password, false, new[] { "bob", "amy" }, ""));
        // shown is the first list entry, "bob". The name comes back trimmed as "amy", while " pw "
        // keeps its spaces, giving "bob amy  pw ".
        Assert.Equal("bob amy  pw ", $"{shown} {name} {password}");
        Drive("取消");
        Assert.True(!ui.Logon(ref name, out password, true, new[] { "bob" }, "") && name + password == "");
        Drive("确定", f => Find<TextBox>(f).Text = "a");
        // The first TextBox is the old-password box, so only that box receives "a".
        Assert.True(ui.UserNewPassword(out string o, out string n) && o == "a" && n == "");
        Drive("8");
        Assert.Equal(8, ui.SelectGroundId(new() { "3", "8" }, "", null));
        Drive("重置序号");
        Assert.Equal(TaskPrintChoice.ResetPrintNumber, ui.PrintParameterModify(new(), true));
    }

    [Fact]
    public void RunTypeEditorSavesWithTheRight()
    {
        System.IO.File.Copy("../../../../stubs/tables.xml", "t.xml", true);
        WFServerProxyBase.CurrentServer = new XmlServer("t.xml");
        WFCommon.UserRights = NamedUserRights.RunModeExchangingWordsSetting;
        // Both handlers are pending when the editor opens, and on its first idle they run in
        // subscription order, so saving comes before closing.
        Drive("保存", f => Find<DataGridView>(f)[2, 0].Value = "X");
        Drive("关闭");
        ui.RunningModeEditFormShow(null);
        Assert.Equal("X", new XmlServer("t.xml").GetTableForEdit("RunType").Rows[0]["TypeName"]);
    }
}
