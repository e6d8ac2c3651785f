using System.Windows.Forms;

namespace PelnoDex
{
    /// <summary>
    /// INVALID is pinned to zero so a default or unset UpdateAction reads as invalid; the other
    /// members follow in order from one.
    /// </summary>
    public enum UpdateAction
    {
        INVALID = 0,

        NEW,
        OLD,
        FILL,
        UPDATE,
        AFTER,
        BEFORE,
    };
}
