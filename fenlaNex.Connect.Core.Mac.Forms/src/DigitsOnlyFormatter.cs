/*
 * A formatter that rejects any edit leaving more than maxLength characters or any non-digit. In
 * both directions it passes values through as plain strings.
 */
using Foundation;
using System.Linq;

public class DigitsOnlyFormatter : NSFormatter
{
    readonly int _maxLength;

    public DigitsOnlyFormatter(int maxLength)
    {
        _maxLength = maxLength;
    }

    public override string StringFor(NSObject value)
    {
        return value?.ToString() ?? string.Empty;
    }

    public override bool GetObjectValue(out NSObject obj, string str, out NSString error)
    {
        obj = new NSString(str);
        error = null;

        return true;
    }

    public override bool IsPartialStringValid(ref string partialString, out NSRange proposedSelRange,
        string origString, NSRange origSelRange, out string error)
    {
        proposedSelRange = origSelRange;
        error = null;

        // char.IsDigit accepts every Unicode decimal digit, not only 0–9. An empty string passes,
        // so the field can be cleared.
        if(partialString.Length > _maxLength || !partialString.All(char.IsDigit))
        {
            return false;
        }
        
        return true;
    }
}
