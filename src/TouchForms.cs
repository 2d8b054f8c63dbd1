/*
 * Builds touch-sized dialogs by stacking controls in one column. TouchForm places each added
 * control one 60-pixel row below the previous one and grows the form to fit. Each dialog class
 * creates its rows, shows itself modally and turns the pressed button's DialogResult into its
 * return value. Buttons close their form through that DialogResult, so a click handler is needed
 * only where the code must record which button was pressed.
 */
namespace DRAVALIN.UTWinFormCommonDlg;

// One centred column of wide controls, tall ones last.
public class TouchForm : Form
{
    public TouchForm()
    {
        Font = new(Font.FontFamily, 16f);
        StartPosition = FormStartPosition.CenterScreen;
        AutoSize = true;
    }

    public T Add<T>(T control, string text) where T : Control
    {
        control.Text = text;
        // The position comes from how many controls were already added, not from their heights.
        // The third control (Count 2) lands at y = 130, so a control taller than 50 overlaps any
        // control added after it.
        control.Bounds = new(10, Controls.Count * 60 + 10, 400, 50);
        Controls.Add(control);
        return control;
    }

    public Button AddButton(string text, DialogResult result) => Add(new Button { DialogResult = result }, text);

    protected TextBox AddPassword(string label)
    {
        Add(new Label(), label);
        // Null text leaves the box empty, and the label and the box take two rows.
        return Add(new TextBox { PasswordChar = '*' }, null);
    }
}

public class TouchMessageBox : ICydetraMessageBox
{
    public DialogResult Show(IWin32Window owner, string text)
    {
        using (TouchForm form = new())
        {
            form.Add(new Label(), text);
            form.AddButton("确定", DialogResult.OK);
            return form.ShowDialog(owner);
        }
    }
}

// Placeholder: the splash art is missing.
public class SplashForm : TouchForm
{
    public SplashForm()
    {
        FormBorderStyle = FormBorderStyle.None;
        Add(new Label(), "正在启动");
    }
}

public class PopupNotifier : TouchForm
{
}

public class LogonForm : TouchForm
{
    public ComboBox comboBoxUserName;
    public TextBox textBoxPassword;
    private Button buttonLogon;

    public LogonForm(string formTitle)
    {
        Text = formTitle;
        Add(new Label(), "用户名");
        comboBoxUserName = Add(new ComboBox(), null);
        textBoxPassword = AddPassword("密码");
        buttonLogon = AddButton("确定", DialogResult.Yes);
        AddButton("取消", DialogResult.Cancel);
        // The logon button is recomputed only on these text changes or on a direct CheckButton
        // call, so setting CanUseEmptyPassword afterwards takes effect only after one of those.
        comboBoxUserName.TextChanged += delegate { CheckButton(); };
        textBoxPassword.TextChanged += delegate { CheckButton(); };
    }

    /// <summary>
    /// AddRange appends, so each assignment adds to the names already listed.
    /// </summary>
    public string[] UserName { set => comboBoxUserName.Items.AddRange(value); }

    public bool CanUseEmptyPassword { get; set; }

    public void CheckButton()
    {
        // A name of only spaces counts as empty, but the password is not trimmed. For example,
        // "bob" with an empty password enables the button only when CanUseEmptyPassword is true.
        buttonLogon.Enabled = comboBoxUserName.Text.Trim() != "" && (CanUseEmptyPassword || textBoxPassword.Text != "");
    }
}

public class ChangePasswordForm : TouchForm
{
    public bool GetNewPassword(out string oldPassword, out string newPassword)
    {
        // The controls are added on every call, so each instance serves only one call.
        TextBox oldBox = AddPassword("旧密码"), newBox = AddPassword("新密码");
        AddButton("确定", DialogResult.OK);
        AddButton("取消", DialogResult.Cancel);
        bool ok = ShowDialog() == DialogResult.OK;
        oldPassword = ok ? oldBox.Text : "";
        newPassword = ok ? newBox.Text : "";
        return ok;
    }
}

public class SelectGroundIDForm : TouchForm
{
    public static string GetSelectedGroundId(Collection<string> availableId, string dxdDrawName, string title)
    {
        using (SelectGroundIDForm form = new() { Text = title })
        {
            string result = "";
            form.Add(new Label(), dxdDrawName);
            foreach (string id in availableId)
            {
                // Each button captures its own id and sets result before the form closes with OK;
                // Cancel or closing the window leaves "".
                form.AddButton(id, DialogResult.OK).Click += delegate { result = id; };
            }
            form.AddButton("取消", DialogResult.Cancel);
            form.ShowDialog();
            return result;
        }
    }
}

public class FormPrintDlg : TouchForm
{
    public TaskPrintChoice ShowPrintDialog(DataTable parameterTable, bool reprint, bool canResetPrintNumber, int printNumber, string worksheetId)
    {
        // Worksheet "W1", a reprint and number 3 give the label "W1 重打 3".
        Add(new Label(), worksheetId + (reprint ? " 重打 " : " 打印 ") + printNumber);
        AddButton("打印", DialogResult.Yes);
        AddButton("重置序号", DialogResult.No).Enabled = canResetPrintNumber;
        AddButton("取消", DialogResult.Cancel);
        Add(new DataGridView { DataSource = parameterTable }, null).Height = 200;
        // The index in this array follows TaskPrintChoice order: Cancel gives 0 (Cancel), Yes
        // gives 1 (Print) and No gives 2 (ResetPrintNumber).
        return (TaskPrintChoice)Array.IndexOf(new[] { DialogResult.Cancel, DialogResult.Yes, DialogResult.No }, ShowDialog());
    }
}
