// Stand-in for the Android device: the host's part and no more. It starts DraneRex.Droid.MainActivity
// as Android does, runs the UI thread's queue, prints the screen (the top page's title and, in order,
// its visible labels, entries, buttons, switches and list rows, then any open alert) and takes one
// command a line from standard input:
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
    static InputView typedEntry;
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
                    typedEntry = Find<InputView>(nameText[0], e => e.Placeholder) ?? throw new ArgumentException($"Нет поля \"{nameText[0]}\"");
                    typedEntry.Text = nameText.Length > 1 ? nameText[1] : "";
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
        // The field typed into gets the keypad's Enter: an entry completes, an editor takes a new line.
        if (code == Keycode.Enter && device == InputDevice.Keypad && typedEntry != null && IsShown(typedEntry))
        {
            if (typedEntry is Entry entry)
                entry.SendCompleted();
            else
                typedEntry.Text += "\n";
        }
    }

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

    // A keyboard-wedge scanner types the code into the field in focus and presses Enter.
    static void TypeScan(string code)
    {
        typedEntry = (typedEntry != null && IsShown(typedEntry) ? typedEntry : null)
            ?? Elements(TopPage()).OfType<InputView>().FirstOrDefault(e => e.IsEnabled);
        if (typedEntry != null)
            typedEntry.Text = code;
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
        VisualElement element = (VisualElement)Find<Button>(target, b => b.Text) ?? Find<VisualElement>(target, e => e is Label l ? LabelText(l) : null);
        switch (element)
        {
            case Button button: ((IButtonController)button).SendClicked(); return;
            case Switch sw: sw.IsToggled = !sw.IsToggled; return;
            case CheckBox box: box.IsChecked = !box.IsChecked; return;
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
                    if (cells[i] is ViewCell row && Elements(row.View).OfType<View>().FirstOrDefault(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) is View tapped)
                    {
                        tapped.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(tapped);
                        selected = list.SelectedItem != null && list.SelectedItem == cells[i].BindingContext;
                    }
                    if (!selected)
                        list.NotifyRowTapped(i, cells[i]);
                    return;
                }
        }
        // A label or view inside a tile: the tile's tap.
        for (Element e = element; e != null; e = e.Parent)
            if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
            {
                tap.SendTapped(view);
                return;
            }
        throw new ArgumentException($"Нет кнопки \"{target}\"");
    }

    static Page TopPage()
    {
        Page page = Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Xamarin.Forms.Application.Current.MainPage;
        while (page is IPageContainer<Page> container && container.CurrentPage != null)
            page = container.CurrentPage;
        return page;
    }

    static bool IsShown(VisualElement element) => Elements(TopPage()).Contains(element);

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

    // An element of the top page by its x:Name or by its text.
    static T Find<T>(string name, Func<T, string> text) where T : Element
    {
        List<Element> elements = Elements(TopPage()).ToList();
        return Names(elements).FirstOrDefault(n => n.Value == name && n.Key is T).Key as T
            ?? elements.OfType<T>().FirstOrDefault(e => text(e) == name);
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
                case InputView input:
                    Console.WriteLine($"  [{input.Text}] ({(string.IsNullOrEmpty(input.Placeholder) ? names.GetValueOrDefault(input) : input.Placeholder)}){(input.IsEnabled ? "" : " недоступно")}");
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
