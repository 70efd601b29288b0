/*
 * Sets cursor visibility when triggered, then passes the trigger on to the next Triggerable in the
 * chain, if one is assigned.
 */
using UnityEngine;

public class SetMouseCursor : Triggerable
{
    public Triggerable nextTrigger;
    public bool cursorVisible = true;

    public override void Trigger()
    {
        Cursor.visible = cursorVisible;
        if (nextTrigger != null)
        {
            nextTrigger.Trigger();
        }
    }
}
