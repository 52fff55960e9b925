// Stand-in for the control processor's runtime (Crestron.Logos.SplusObjects): the SIMPL+ string,
// which keeps the maximum length it was declared with.
namespace Crestron.Logos.SplusObjects
{
    public class CrestronString
    {
        private readonly int _maxLength;
        private string _value = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner)
        {
            _maxLength = maxLength;
        }

        /// <summary>Stores value, cut to the maximum length.</summary>
        public void UpdateValue(string value)
        {
            _value = (value.Length > _maxLength) ? value.Substring(0, _maxLength) : value;
        }

        public void UpdateValue(CrestronString value) { UpdateValue(value.ToString()); }

        public override string ToString() { return _value; }

        public static implicit operator CrestronString(string value)
        {
            CrestronString result = new CrestronString(CrestronStringEncoding.eEncodingANSI, int.MaxValue, null);
            result.UpdateValue(value);
            return result;
        }

        public static bool operator ==(CrestronString a, CrestronString b) { return string.Equals((object)a == null ? null : a._value, (object)b == null ? null : b._value); }
        public static bool operator !=(CrestronString a, CrestronString b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is CrestronString && this == (CrestronString)obj; }
        public override int GetHashCode() { return _value.GetHashCode(); }
    }
}
