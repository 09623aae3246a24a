// Stand-in for the Java runtime as Mono.Android binds it: java.lang (Object, String, Integer, Class, reflection) and
// java.util.Calendar, over .NET.
using System;
using System.Reflection;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Class Class => new Class(GetType());
        /// <summary>
        /// Does nothing here, unlike Mono.Android, where Dispose releases the object's reference to
        /// its Java peer.
        /// </summary>
        public virtual void Dispose() { }
        public static implicit operator Object(string value) => value == null ? null : new String(value);
    }

    public sealed class String : Object
    {
        readonly string _value;
        public String(string value) => _value = value;
        public override string ToString() => _value;
        public override bool Equals(object obj) => obj is String s && s._value == _value;
        public override int GetHashCode() => _value.GetHashCode();
    }

    public static class Integer
    {
        public static int ParseInt(string s) => int.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        public static string ToString(int i) => i.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public sealed class Class : Object
    {
        readonly Type _type;
        internal Class(Type type) => _type = type;

        /// <summary>A field declared by this class, public or not.</summary>
        public Reflect.Field GetDeclaredField(string name) =>
            new Reflect.Field(_type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                ?? throw new MissingFieldException(_type.Name, name));
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Field : Java.Lang.Object
    {
        readonly FieldInfo _field;
        internal Field(FieldInfo field) => _field = field;
        public bool Accessible { get; set; }

        public void SetBoolean(Java.Lang.Object obj, bool value)
        {
            if (!_field.IsPublic && !Accessible) throw new FieldAccessException(_field.Name + " is not accessible");
            _field.SetValue(obj, value);
        }
    }
}

namespace Java.Util
{
    public enum CalendarField { HourOfDay = 11, Minute = 12, Second = 13 }

    /// <summary>A local date and time, as java.util.Calendar.getInstance() gives it.</summary>
    public sealed class Calendar : Java.Lang.Object
    {
        DateTime _time = DateTime.Now;
        public static Calendar Instance => new Calendar();
        public long TimeInMillis => new DateTimeOffset(_time).ToUnixTimeMilliseconds();

        public void Set(CalendarField field, int value) => _time = field switch
        {
            CalendarField.HourOfDay => _time.AddHours(value - _time.Hour),
            CalendarField.Minute => _time.AddMinutes(value - _time.Minute),
            _ => _time.AddSeconds(value - _time.Second),
        };
    }
}
