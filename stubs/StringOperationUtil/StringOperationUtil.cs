// Small working replacement for the StringOperationUtil asset: OptimizedStringOperation.i starts a
// new text that + appends to, as a string builder does, and that reads back as a string.
using System.Text;

namespace StringOperationUtil
{
    public class OptimizedStringOperation
    {
        readonly StringBuilder text = new StringBuilder();
        public static OptimizedStringOperation i => new OptimizedStringOperation();
        public static OptimizedStringOperation operator +(OptimizedStringOperation s, object value)
        {
            s.text.Append(value);
            return s;
        }
        public static implicit operator string(OptimizedStringOperation s) => s.text.ToString();
        public override string ToString() => text.ToString();
    }
}
