/*
 * Declares object selection modes, numbered 0 to 2, and line styles for pens.
 */
namespace Galrivia.Plan
{
    public enum ObjectSelectMode
    {
        None = 0,
        SingleSelect = 1,
        MultiSelect = 2
    };

    public enum PenStyles
    {
        PS_SOLID,
        PS_DASH,
        PS_DOT,
        PS_DASHDOT,
        PS_DASHDOTDOT
    };
}
