/*
 * Declares the per-line SetData hook that csvLoadModule calls.
 */
using System.Collections.Generic;

public abstract class abstractSetData
{
    protected abstract void SetData(ref Queue<string> _convertedString);
}
