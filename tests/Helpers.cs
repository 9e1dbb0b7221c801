/*
 * Test infrastructure shared by all the test classes. Db rebuilds and queries the PostgreSQL test
 * database named in the config, and Ui runs every WinForms action on one background STA thread,
 * answering modal dialogs from a timer. App invokes the program's non-public start method, and
 * Private reaches non-public members by name. Parallel runs are switched off because tests share
 * the one database, the one UI thread and Ui's static queue of answers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Windows.Login;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EnterStorage.Tests
{
    /// <summary>
    /// 测试用的数据库 brimetec_test（App.config），每个测试前按 db/schema.sql 重建
    /// </summary>
    static class Db
    {
        /// <summary>
        /// Read once, when Db is first used, from the db folder that Root finds.
        /// </summary>
        static readonly string Schema = File.ReadAllText(Path.Combine(Root(), "db", "schema.sql"));

        static string Root()
        {
            // Walks up from the test binaries' folder until a folder contains db/schema.sql.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "db", "schema.sql"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["BRIMETEC"].ConnectionString; }
        }

        public static void Reset()
        {
            // The command connects to the maintenance database "postgres", because the test
            // database may not exist yet, and creates it when pg_database has no row for the
            // configured name.
            var builder = new NpgsqlConnectionStringBuilder(ConnectionString);
            string database = builder.Database;
            builder.Database = "postgres";
            using (var connection = new NpgsqlConnection(builder.ConnectionString))
            {
                connection.Open();
                if (new NpgsqlCommand("select count(*) from pg_database where datname='" + database + "'", connection).ExecuteScalar().ToString() == "0")
                    new NpgsqlCommand("create database " + database, connection).ExecuteNonQuery();
            }
            // Dropping the public schema with cascade removes every table and its rows, and the
            // schema script then builds them again empty.
            Execute("drop schema public cascade; create schema public; " + Schema);
        }

        /// <summary>
        /// Each call opens its own connection. Arguments are bound in order to parameters named p0,
        /// p1, and so on.
        /// </summary>
        public static void Execute(string sql, params object[] args)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                var command = new NpgsqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("p" + i, args[i]);
                command.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                var command = new NpgsqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("p" + i, args[i]);
                // Returns the first column of the first row, or null when the query returns no
                // rows.
                return command.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// 所有窗体在同一个线程上建立和操作；对话框和消息框由测试在定时器中回答
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Actions queued by Run and executed in order by the UI thread. Answers holds pending
        /// match-and-act pairs: the test thread adds and clears them, the timer removes them, and a
        /// lock on Answers guards every access. Answered records dialogs that already have a
        /// callback on the way and is used only on the UI thread.
        /// </summary>
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        static readonly List<KeyValuePair<Predicate<Form>, Action<Form>>> Answers = new List<KeyValuePair<Predicate<Form>, Action<Form>>>();
        static readonly HashSet<Form> Answered = new HashSet<Form>();

        static Ui()
        {
            // The timer is created on this thread, so its ticks come through this thread's
            // messages. Those are pumped only while an action runs a message loop, such as
            // ShowDialog, so dialogs are answered only during modal loops.
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) => AnswerDialogs();
                timer.Start();
                foreach (Action action in Work.GetConsumingEnumerable()) action();
            });
            thread.IsBackground = true;
            // WinForms and the common file dialogs need a single-threaded apartment, and marking
            // the thread as background means it does not keep the test process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// 在界面线程上运行，异常转回测试
        /// </summary>
        public static void Run(Action action)
        {
            // The action's exception is caught on the UI thread and rethrown here. Every open form
            // is disposed, so the next test starts with none.
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    finally
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                        done.Set();
                    }
                });
                // After 60 seconds, the open dialogs are recorded and Abort is set, so the next
                // tick cancels every modal dialog. The method waits up to 30 more seconds for the
                // action to finish, then reports the dialogs that were left.
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                {
                    // 关掉没有回答的对话框，界面线程才能接着做下一个测试
                    string waiting = Waiting;
                    Abort = true;
                    done.Wait(TimeSpan.FromSeconds(30));
                    Abort = false;
                    throw new TimeoutException("界面操作未结束，没有回答的对话框：" + waiting);
                }
            }
            // Unused answers are dropped so they cannot fire in the next test. The action's own
            // exception takes precedence over one raised inside an answer callback.
            lock (Answers) Answers.Clear();
            error = error ?? AnswerError;
            AnswerError = null;
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>
        /// 下一个符合 match 的对话框（或消息框）打开后，在其消息循环中交给 act 处理
        /// </summary>
        public static void Answer(Predicate<Form> match, Action<Form> act)
        {
            // Answers are queued before the dialog opens. Each answer is used once, matched
            // against dialogs in the order added.
            lock (Answers) Answers.Add(new KeyValuePair<Predicate<Form>, Action<Form>>(match, act));
        }

        /// <summary>
        /// 回答下一个消息框，记下其文字
        /// </summary>
        public static void AnswerMessage(DialogResult result, Action<string> text = null)
        {
            // The WinForms message box form is recognized by its type name, and its body is read
            // from the private field msgbox_text. The captured text is the title, a space, then
            // the body.
            Answer(form => form.GetType().Name == "MessageBoxForm", form =>
            {
                if (text != null) text(form.Text + " " + Private.Get<string>(form, "msgbox_text"));
                form.DialogResult = result;
            });
        }

        /// <summary>
        /// 在登录窗体中登录
        /// </summary>
        public static void Login(string name, string password)
        {
            // Fills in the name and password of the next login form and presses OK.
            Answer(form => form is LoginFrm, form =>
            {
                Private.Get<TextBox>(form, "txtName").Text = name;
                Private.Get<TextBox>(form, "txtPassword").Text = password;
                Private.Get<Button>(form, "btnOK").PerformClick();
            });
        }

        /// <summary>
        /// 在下一个打开或保存文件的对话框中填入 path 并确定
        /// </summary>
        public static void AnswerFile(string path)
        {
            Answer(form => form.GetType().Name == "DialogForm", form =>
            {
                // The file name box is the plain ComboBox, not a subclass, that is not a drop-down
                // list. The dialog is confirmed by clicking its button labelled Save or Open.
                form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        public static string AllText(Control control)
        {
            // Joins the text of the control and all its descendants, depth first, with spaces.
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(AllText));
        }

        /// <summary>
        /// Holds the first failure from an answer callback or an unexpected error box, which Run
        /// reads and resets. Waiting and Abort are volatile because the UI thread and the test
        /// thread both touch them.
        /// </summary>
        static Exception AnswerError;
        static volatile string Waiting;
        static volatile bool Abort;

        static void AnswerDialogs()
        {
            List<KeyValuePair<Predicate<Form>, Action<Form>>> answers;
            // Works on a copy, so answers can be removed while looping.
            lock (Answers) answers = Answers.ToList();
            // Only visible modal forms count. Answered is pruned to those still open, so closed
            // dialogs do not pile up.
            var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList();
            Answered.IntersectWith(open);
            Waiting = string.Join("; ", open.Select(f => f.GetType().Name + " " + f.Text
                + " " + (f.GetType().Name == "MessageBoxForm" ? Private.Get<string>(f, "msgbox_text") : "")));
            if (Abort)
            {
                foreach (Form form in open) form.DialogResult = DialogResult.Cancel;
                return;
            }
            // For the first unanswered dialog that has a matching answer, the answer is removed
            // and the dialog marked. The callback is posted with BeginInvoke so it runs in that
            // dialog's loop after this tick returns. Only one answer is handed out per 50 ms tick,
            // so a chain of dialogs takes several ticks.
            foreach (Form form in open.Where(f => !Answered.Contains(f)))
                foreach (var answer in answers.Where(a => a.Key(form)))
                {
                    lock (Answers) Answers.Remove(answer);
                    Answered.Add(form);
                    form.BeginInvoke((Action)(() =>
                    {
                        try { answer.Value(form); }
                        catch (Exception ex)
                        {
                            AnswerError = AnswerError ?? ex;
                            // Cancelling makes ShowDialog return, so the failing test does not
                            // hang.
                            form.DialogResult = DialogResult.Cancel;
                        }
                    }));
                    return;
                }
            // 没有测试等着的异常消息框：记下其文字作为失败并关闭
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm" && (f.Text == "异常" || f.Text == "错误")).ToList())
            {
                AnswerError = AnswerError ?? new Exception(form.Text + ": " + Private.Get<string>(form, "msgbox_text"));
                form.DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// 程序的启动（Program.Start）：登录后建立主窗体，取消登录时为 null
    /// </summary>
    static class App
    {
        public static CalmeVik.BRIMETEC.Windows.EnterStorage.InStorageFrm Start()
        {
            // The Program type is looked up by name in the assembly of the main form, and its
            // Start method is static and non-public.
            var start = typeof(CalmeVik.BRIMETEC.Windows.EnterStorage.InStorageFrm).Assembly
                .GetType("CalmeVik.BRIMETEC.Windows.EnterStorage.Program").GetMethod("Start", BindingFlags.Static | BindingFlags.NonPublic);
            return (CalmeVik.BRIMETEC.Windows.EnterStorage.InStorageFrm)Private.Invoke(start, null);
        }
    }

    /// <summary>
    /// 按名称取窗体的私有字段、调用私有方法
    /// </summary>
    static class Private
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string name)
        {
            // Looks up the field on the runtime type. Private fields declared on a base class are
            // not returned by GetField.
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Picks the first method with the given name and argument count whose parameters
            // accept each non-null argument. A null argument matches any parameter.
            var method = target.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
            return Invoke(method, target, args);
        }

        public static object Invoke(MethodInfo method, object target, params object[] args)
        {
            // The inner exception is rethrown with its own stack trace, so tests see the real
            // error rather than TargetInvocationException. The bare throw after it is never
            // reached, because Throw always throws.
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }
    }
}
