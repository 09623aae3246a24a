// Stand-in for the phone: `dotnet run --project stubs/Device -- <program>`, then one command a line on standard input.
using System;

namespace DeviceStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !Phone.Programs.ContainsKey(args[0]))
            {
                Console.WriteLine("usage: Device <" + string.Join("|", Phone.Programs.Keys) + ">");
                Console.WriteLine("commands: tap <text or name> | type <name or placeholder> <text> | pick <name> <item> | back | answer <button> | rotate | broadcast <action> | alarm");
                return 2;
            }
            Phone phone;
            try { phone = Phone.Start(args[0]); }
            catch (Exception e) { Console.WriteLine(e.Message); return 1; }
            Console.Write(phone.Screen());
            string line;
            while (!phone.Quit && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "") continue;
                if (Console.IsInputRedirected) Console.WriteLine("> " + line.Trim());
                Console.Write(phone.Run(line));
            }
            return 0;
        }
    }
}
