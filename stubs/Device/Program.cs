// Stand-in for the Android device: the host's part and no more. It starts DraneRex.Droid.MainActivity
// as Android does, runs the UI thread's queue, prints the screen (the top page's title and, in order,
// its visible labels, fields with their values, buttons, switches and list rows, then any open alert)
// and takes one command a line from standard input:
//   tap <text or x:Name>   type <x:Name or placeholder> <text>   key <Keycode>   scan <code>
//   back   show   quit
// The device profile is Build.MANUFACTURER/MODEL (ANDROID_MANUFACTURER, ANDROID_MODEL); `scan`
// delivers the code as that profile's scanner does (see README.md, "Device profiles").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using DraneRex.Droid;
using Xamarin.Forms;

public static class Program
{
    // Broadcast scanners: MANUFACTURER/MODEL -> the intent's action and the extra holding the code.
    static readonly Dictionary<string, string[]> Broadcasts = new Dictionary<string, string[]>
    {
        ["M3Mobile/"] = new[] { "com.android.server.scannerservice.broadcast", "m3scannerdata" },
        ["JB/JB-HT380D"] = new[] { "android.intent.action.SCANRESULT", "value" },
        ["alps/HT380KT"] = new[] { "android.intent.action.SCANRESULT", "value" },
        ["Datalogic/"] = new[] { "com.velrara.decodewedge.decode_action", "com.velrara.decode.intentwedge.barcode_string" },
        ["Honeywell/EDA50K"] = new[] { "com.honeywell.decode.intent.action.EDIT_DATA", "data" },
        ["Honeywell/EDA50"] = new[] { "com.honeywell.decode.intent.action.EDIT_DATA", "data" },
        ["Zebra Technologies/TC20"] = new[] { "DraneRex.Android.SCAN", "com.symbol.datawedge.data_string" },
        ["alps/PDA"] = new[] { "scan.rcv.message", "barcodeData" },
        ["alps/PL-45L"] = new[] { "scan.rcv.message", "barcodeData" },
        ["Urovo/DT40"] = new[] { "android.intent.ACTION_DECODE_DATA", "barcode_string" },
        ["Urovo/RT40"] = new[] { "android.intent.ACTION_DECODE_DATA", "barcode_string" },
        ["Urovo/DT50"] = new[] { "android.intent.ACTION_DECODE_DATA", "barcode_string" },
        ["ATOL/ATOL Smart.Lite"] = new[] { "com.xcheng.scanner.action.BARCODE_DECODING_BROADCAST", "EXTRA_BARCODE_DECODING_DATA" },
        ["SEUIC/AUTOID Q9"] = new[] { "com.android.server.scannerservice.broadcast", "scannerdata" },
    };

    // Scanners read through their SDK (its listener gets the decoded barcode); a name without "/" is
    // the manufacturer or the model.
    static readonly string[] Sdks = { "JB/HT380K", "Mobydata/m71", "F20", "i9", "IWRIST i9", "alps/k62v1_64_bsp" };

    static MainActivity activity;
    static bool quit;
    static readonly AutoResetEvent executed = new AutoResetEvent(false);

    static void Main()
    {
        Start();
        Show();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string command = line.Trim();
                // One command at a time: the next is read when this one has run.
                Device.BeginInvokeOnMainThread(() => { Execute(command); executed.Set(); });
                executed.WaitOne();
            }
            Device.BeginInvokeOnMainThread(() => quit = true);
        }) { IsBackground = true }.Start();
        while (!quit)
            Forms.RunUntil(() => quit, TimeSpan.FromSeconds(1));
        activity.Finish();
        // The app's own threads (the server connection) do not keep the device on.
        System.Environment.Exit(0);
    }

    // Android starts the activity: OnCreate loads the app.
    public static MainActivity Start()
    {
        activity = new MainActivity();
        activity.Launch();
        Forms.RunPending();
        return activity;
    }

    public static void Execute(string command)
    {
        if (command.Length == 0)
            return;
        string[] parts = command.Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        try
        {
            switch (parts[0])
            {
                case "tap": Tap(arg); break;
                case "type":
                    string[] nameText = arg.Split(' ', 2);
                    Type(nameText[0], nameText.Length > 1 ? nameText[1] : "");
                    break;
                case "key": Key((Keycode)Enum.Parse(typeof(Keycode), arg, true), InputDevice.Keypad); break;
                case "scan": Scan(arg); break;
                case "back": Key(Keycode.Back, InputDevice.Keypad); break;
                case "show": break;
                case "quit": quit = true; return;
                default: Console.WriteLine($"? {parts[0]}: tap, type, key, scan, back, show, quit"); return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine($"! {e.GetType().Name}: {e.Message}");
        }
        // Let what the command started (timers, work completing on the UI thread) settle.
        Forms.RunUntil(() => false, TimeSpan.FromMilliseconds(500));
        // Back on the first page closes the activity, and the app with it.
        quit = activity.IsFinishing;
        if (!quit)
            Show();
    }

    static void Key(Keycode code, InputDevice device)
    {
        activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, code, device));
        activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, code, device));
        // The field in focus gets the keypad's Enter: an entry completes, an editor takes a new line.
        if (code == Keycode.Enter && device == InputDevice.Keypad && Focused() is InputView field)
        {
            if (field is Entry entry)
                entry.SendCompleted();
            else
                field.Text += "\n";
        }
    }

    // A finger on the field gives it the focus (a disabled one takes none); then the keyboard types the text, the
    // picker's list is answered, or the date or time is set in its dialog, whose closing takes the focus away.
    static void Type(string name, string text)
    {
        View field = Find<View>(name, FieldHint);
        if (field == null || FieldText(field) == null)
            throw new ArgumentException($"Нет поля \"{name}\"");
        if (!field.Focus())
            throw new ArgumentException($"Поле \"{name}\" недоступно");
        switch (field)
        {
            case InputView input: input.Text = text; break;
            case Picker: Forms.CurrentAlert.Answer(text); break;
            case DatePicker date: date.Date = DateTime.ParseExact(text, date.Format, null); date.Unfocus(); break;
            case TimePicker time: time.Time = DateTime.ParseExact(text, time.Format, null).TimeOfDay; time.Unfocus(); break;
        }
    }

    // The enabled field in focus on the page shown: where a keyboard writes.
    static InputView Focused() => Elements(TopPage()).OfType<InputView>().FirstOrDefault(e => e.IsFocused && e.IsEnabled);

    static void Scan(string code)
    {
        string profile = Build.MANUFACTURER + "/" + Build.MODEL;
        // An HT380K with the 6603 module sends what the HT380KT does.
        if (profile == "JB/HT380K" && DeviceID.Is6603())
            profile = "alps/HT380KT";
        if (activity.IsWaitingActivityResult)
            // The scan kit's camera screen is open: the code is its result.
            activity.AnswerActivityResult(Result.Ok, new Intent().PutExtra("SCAN_RESULT", code));
        else if (Broadcasts.TryGetValue(profile, out string[] intent) || Broadcasts.TryGetValue(Build.MANUFACTURER + "/", out intent))
            Android.App.Application.Context.SendBroadcast(new Intent(intent[0]).PutExtra(intent[1], code));
        else if (Sdks.Contains(profile) || Sdks.Contains(Build.MANUFACTURER) || Sdks.Contains(Build.MODEL))
            Stubs.DeviceScanner.Scan(code);
        else
            TypeScan(code);
    }

    // A keyboard-wedge scanner types the code into the field in focus and presses Enter. With no field in focus, its
    // keys take the device out of touch mode and Android gives the focus to the first field that takes it.
    static void TypeScan(string code)
    {
        if (Focused() == null)
            Elements(TopPage()).OfType<InputView>().FirstOrDefault(e => e.IsEnabled)?.Focus();
        if (Focused() is InputView field)
            field.Text = code;
        Key(Keycode.Enter, InputDevice.Keyboard);
    }

    static void Tap(string target)
    {
        Forms.Alert alert = Forms.CurrentAlert;
        if (alert != null)
        {
            alert.Answer(target);
            return;
        }
        Page page = TopPage();
        if (page.Parent is TabbedPage tabs && tabs.Children.FirstOrDefault(p => p.Title == target) is Page tab)
        {
            tabs.CurrentPage = tab;
            return;
        }
        VisualElement element = (VisualElement)Find<Button>(target, b => b.Text) ?? Find<VisualElement>(target, e => e is Label l ? LabelText(l) : FieldHint(e as View));
        switch (element)
        {
            case Button button: ((IButtonController)button).SendClicked(); return;
            case Switch sw: sw.IsToggled = !sw.IsToggled; return;
            case CheckBox box: box.IsChecked = !box.IsChecked; return;
            // A field tapped takes the focus (a picker opens its list).
            case View field when FieldText(field) != null: field.Focus(); return;
        }
        foreach (ListView list in Elements(page).OfType<ListView>())
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (int i = 0; i < cells.Count; i++)
                if (CellText(cells[i]).Contains(target))
                {
                    // A touch on a row lands on its view's tap recognizer first; the row is the list's tapped row
                    // unless that handler has already selected it itself.
                    bool selected = false;
                    if (cells[i] is ViewCell row && Elements(row.View).FirstOrDefault(HasTap) is View tapped)
                    {
                        SendTap(tapped);
                        selected = list.SelectedItem != null && list.SelectedItem == cells[i].BindingContext;
                    }
                    if (!selected)
                        list.NotifyRowTapped(i, cells[i]);
                    return;
                }
        }
        // A finger lands on the first view of the element with a tap recognizer (an expander's header), or else on the
        // nearest one around it (the tile of a label).
        Element touched = element == null ? null : Elements(element).FirstOrDefault(HasTap);
        for (Element e = element; touched == null && e != null; e = e.Parent)
            touched = HasTap(e) ? e : null;
        if (touched == null)
            throw new ArgumentException($"Нет кнопки \"{target}\"");
        SendTap((View)touched);
    }

    static bool HasTap(Element element) => element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

    static void SendTap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);

    static Page TopPage()
    {
        Page page = Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Xamarin.Forms.Application.Current.MainPage;
        while (page is IPageContainer<Page> container && container.CurrentPage != null)
            page = container.CurrentPage;
        return page;
    }

    // The page's visible elements, in order.
    static IEnumerable<Element> Elements(Element element)
    {
        if (element is VisualElement visual && !visual.IsVisible)
            yield break;
        yield return element;
        if (element is ListView)
            yield break;
        foreach (Element child in ((IElementController)element).LogicalChildren)
            foreach (Element e in Elements(child))
                yield return e;
    }

    // An element of the top page by its x:Name or by its text (any line of a wrapped one).
    static T Find<T>(string name, Func<T, string> text) where T : Element
    {
        List<Element> elements = Elements(TopPage()).ToList();
        return Names(elements).FirstOrDefault(n => n.Value == name && n.Key is T).Key as T
            ?? elements.OfType<T>().FirstOrDefault(e => text(e)?.Split('\n').Any(line => line.Trim() == name) == true);
    }

    // The x:Names of the elements: the fields of the page and of the views that hold them.
    static Dictionary<Element, string> Names(List<Element> elements)
    {
        var names = new Dictionary<Element, string>();
        foreach (Element holder in elements)
            for (Type type = holder.GetType(); type != null && type.Assembly != typeof(Element).Assembly; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (field.GetValue(holder) is Element named && elements.Contains(named))
                        names.TryAdd(named, field.Name);
        return names;
    }

    static string CellText(Cell cell) => cell switch
    {
        TextCell text => string.Join(" ", new[] { text.Text, text.Detail }.Where(s => !string.IsNullOrEmpty(s))),
        ViewCell view => string.Join(" | ", Elements(view.View).OfType<Label>().Select(LabelText).Where(s => !string.IsNullOrEmpty(s))),
        _ => cell.BindingContext?.ToString() ?? "",
    };

    // A field's value as shown: an entry's text, a picker's item, a date or a time in the picker's format; null for other views.
    static string FieldText(View view) => view switch
    {
        InputView input => input.Text ?? "",
        Picker picker => picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex],
        DatePicker date => date.Date.ToString(date.Format),
        TimePicker time => DateTime.Today.Add(time.Time).ToString(time.Format),
        _ => null,
    };

    static string FieldHint(View view) => view is InputView input ? input.Placeholder : (view as Picker)?.Title;

    static string LabelText(Label label) => label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

    public static void Show()
    {
        Page page = TopPage();
        Console.WriteLine($"=== {page.Title ?? page.GetType().Name}");
        if (page.Parent is TabbedPage tabs)
            Console.WriteLine("  вкладки: " + string.Join(" | ", tabs.Children.Select(p => p == page ? $"<{p.Title}>" : p.Title)));
        List<Element> elements = Elements(page).ToList();
        Dictionary<Element, string> names = Names(elements);
        foreach (Element e in elements)
            switch (e)
            {
                case Label label when !string.IsNullOrEmpty(LabelText(label)): Console.WriteLine($"  {LabelText(label)}"); break;
                case View field when FieldText(field) != null:
                    Console.WriteLine($"  [{FieldText(field)}] ({(string.IsNullOrEmpty(FieldHint(field)) ? names.GetValueOrDefault(field) : FieldHint(field))}){(field.IsEnabled ? "" : " недоступно")}");
                    break;
                case Button button:
                    Console.WriteLine($"  <{(string.IsNullOrEmpty(button.Text) ? names.GetValueOrDefault(button) : button.Text)}>{(button.IsEnabled ? "" : " недоступно")}");
                    break;
                case Switch sw: Console.WriteLine($"  переключатель: {(sw.IsToggled ? "вкл" : "выкл")}"); break;
                case CheckBox box: Console.WriteLine($"  флажок: {(box.IsChecked ? "вкл" : "выкл")}"); break;
                case ListView list:
                    foreach (Cell cell in ((ITemplatedItemsView<Cell>)list).TemplatedItems)
                        Console.WriteLine($"  - {CellText(cell)}");
                    break;
            }
        foreach (Forms.Alert alert in Forms.Alerts)
            Console.WriteLine($"  ** {alert.Title}: {alert.Message} " + string.Join(" ", alert.Buttons.Select(b => $"<{b}>")));
    }
}
