// Stand-in for the phone: the public API that the console (Program.cs) and the tests drive.
//
//   Phone.Start(string program)            load the program's app (table Phone.Programs, dll next to Device.dll) and
//                                          start it; NotBuiltException when the dll or the start type is missing
//   Phone.Start(Func<Application> create)  set up the headless platform, create the app on the main loop, SendStart it
//   Phone.Setup()                          the headless platform alone (idempotent), for Xamarin.Forms objects made
//                                          before Start (better: make them inside the create function)
//   phone.Run("tap Sign in")               one command, then pump the main loop until settled; returns Screen()
//                                          (a first line "! ..." when the command could not be done)
//   phone.Screen()                         the screen as text (format: FormsScreen.cs)
//   phone.Pump()                           run queued main-thread work until the queue stays empty for SettleMs
//   phone.App, phone.CurrentPage           the Xamarin.Forms application and the page on top
//   phone.Opened, phone.Errors             URIs opened through Device.OpenUri; exceptions that reached the main loop
//   phone.Quit                             the app asked to quit
//   Phone.Overlays, Phone.CloseOverlay     the popups (stubs/Rg.Plugins.Popup's stack): pages drawn on top of everything
//                                          (searched first by tap/type/pick) and how `back` closes the top one
//   Phone.TapOverlayBackground             what `tap background` (a tap outside a popup's content) does to it
//   Phone.SettleMs, Phone.MaxPumpMs        quiet time that ends a pump (250 ms) and the longest pump (15 s)
//   Phone.RetryMs                          how long a command looks again for a target not there yet (3 s)
// Commands: tap <text or name> | type <name or placeholder> <text> | pick <name> <item> | back | answer <button>
//           | rotate (turns the phone sideways, and upright again)
//           | broadcast <action> [key=value ...] | alarm   (the last two for the Android app: AndroidScreen.cs)
// The phone's culture (its language and formats) is en-US, set when it starts a program.
// The thread that calls Start is the phone's main thread; call Run/Pump/Screen from it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DeviceStub
{
    public class NotBuiltException : Exception
    {
        public NotBuiltException(string message) : base(message) { }
    }

    /// <summary>What the phone drives: FormsDriver for Xamarin.Forms apps; an Android driver can come beside it.
    /// Each command returns null when done, or one line saying why not.</summary>
    public abstract class Driver
    {
        public Phone Phone { get; internal set; }
        public abstract void Launch();
        public abstract string Screen();
        /// <summary>Called when the main queue is empty; true when it changed something (more work may follow).</summary>
        public virtual bool Idle() => false;
        public abstract string Tap(string what);
        public abstract string Type(string nameAndText);
        public abstract string Pick(string nameAndItem);
        public abstract string Back();
        public abstract string Answer(string button);
        public virtual string Broadcast(string action) => "broadcast: only for the Android app";
        public virtual string Alarm() => "alarm: only for the Android app";
        public virtual string Rotate() => "rotate: only for a Xamarin.Forms app";
    }

    public class Phone
    {
        /// <summary>program -> (assembly file name next to Device.dll, start type).</summary>
        public static readonly Dictionary<string, (string Assembly, string Type)> Programs = new Dictionary<string, (string, string)>
        {
            ["pharmacy"] = ("App3", "App3.App"),
            ["colegios"] = ("App3.Colegios", "App3.App"),
            ["portal"] = ("App3.Colegios", "App3.PortalApp"),
            ["saude"] = ("Entidades", "App3.SaudeApp"),
            ["android"] = ("App3.Droid", "App3.UtamaActivity"),
        };

        /// <summary>program -> what the phone hands to the start class's constructor (its platform head).</summary>
        public static readonly Dictionary<string, Func<object[]>> StartArguments = new Dictionary<string, Func<object[]>>
        {
            ["pharmacy"] = () => new object[] { new PharmacyPlatform() },
        };

        public static Phone Current { get; private set; }
        public static Func<IReadOnlyList<Page>> Overlays = () => PopupNavigation.Instance.PopupStack;
        public static Action<Page> CloseOverlay = p => PopupNavigation.Instance.RemovePageAsync((PopupPage)p);
        public static Action<Page> TapOverlayBackground = p => ((PopupPage)p).SendBackgroundClick();
        public static int SettleMs = 250, MaxPumpMs = 15000, RetryMs = 3000;

        public MainLoop Loop { get; } = new MainLoop();
        public Driver Driver { get; private set; }
        public List<string> Opened { get; } = new List<string>();
        public List<string> Errors => Loop.Errors;
        public bool Quit { get; set; }
        public Application App => (Driver as FormsDriver)?.App;
        public Page CurrentPage => (Driver as FormsDriver)?.CurrentPage;
        int _openedMark, _errorMark;

        public static Phone Start(string program)
        {
            if (!Programs.TryGetValue(program, out var p)) throw new ArgumentException("unknown program: " + program);
            var file = Path.Combine(AppContext.BaseDirectory, p.Assembly + ".dll");
            var type = File.Exists(file) ? Assembly.LoadFrom(file).GetType(p.Type) : null;
            if (type == null) throw new NotBuiltException(program + ": the app is not built yet");
            var arguments = StartArguments.TryGetValue(program, out var make) ? make() : null;
            if (typeof(Application).IsAssignableFrom(type)) return Start(() => (Application)Activator.CreateInstance(type, arguments));
            if (typeof(Android.App.Activity).IsAssignableFrom(type)) return Start(new AndroidDriver(type));
            throw new NotBuiltException(program + ": no driver for " + type.FullName + " yet");
        }

        public static Phone Start(Func<Application> create)
        {
            var phone = Start(new FormsDriver(create));
            if (phone.App == null) throw new InvalidOperationException("the app could not be started: " + string.Join("; ", phone.Errors));
            return phone;
        }

        public static void Setup() => HeadlessPlatform.Setup();

        public static Phone Start(Driver driver)
        {
            Setup();
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
            var phone = new Phone { Driver = driver };
            driver.Phone = phone;
            Current = phone;
            phone.Loop.Run(() => PopupNavigation.Instance.PopAllAsync());
            phone.Loop.Run(driver.Launch);
            phone.Pump();
            return phone;
        }

        public void Pump() => Loop.Pump(SettleMs, MaxPumpMs, Driver.Idle);

        public string Run(string command)
        {
            _openedMark = Opened.Count;
            _errorMark = Errors.Count;
            command = command.Trim();
            int space = command.IndexOf(' ');
            string verb = space < 0 ? command : command.Substring(0, space), rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            string message = null;
            // A target that is not there yet (a slow machine, an answer still on its way) is looked for
            // again, as a finger waits for the screen, for up to RetryMs.
            for (var waited = Stopwatch.StartNew(); ; )
            {
                Loop.Run(() => message = verb switch
                {
                    "tap" => Driver.Tap(rest),
                    "type" => Driver.Type(rest),
                    "pick" => Driver.Pick(rest),
                    "back" => Driver.Back(),
                    "answer" => Driver.Answer(rest),
                    "broadcast" => Driver.Broadcast(rest),
                    "alarm" => Driver.Alarm(),
                    "rotate" => Driver.Rotate(),
                    _ => "unknown command: " + verb + " (tap, type, pick, back, answer, rotate, broadcast, alarm)",
                });
                Pump();
                if (message == null || !new[] { "tap", "type", "pick", "answer" }.Contains(verb) || waited.ElapsedMilliseconds > RetryMs) break;
            }
            return (message == null ? "" : "! " + message + "\n") + Screen();
        }

        /// <summary>The driver's screen, then what the last command (or the start) opened and the errors it caused.</summary>
        public string Screen()
        {
            string screen = null;
            Loop.Run(() => screen = Driver.Screen());
            var sb = new StringBuilder(screen);
            foreach (var uri in Opened.Skip(_openedMark)) sb.Append("Opened: ").Append(uri).Append('\n');
            foreach (var error in Errors.Skip(_errorMark)) sb.Append("Error: ").Append(error).Append('\n');
            return sb.ToString();
        }
    }
}
