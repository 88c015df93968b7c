namespace Dormebex.Talrinix.StatusManagement
{
  /// <summary>
  /// The returned bool reports whether the callback succeeded.
  /// </summary>
  public delegate bool SFunctionCallbackEventHandler(object context, SFunctionEventArgs param);

  /// <summary>
  /// Zero means success, and any other value is an error code.
  /// </summary>
  public enum SFunctionError
  {
    sfErrOK = 0 ,
    sfErrNoActionBound = 1,
    sfErrActionNotPossible = 2,// (e.g. nothing to roll back, or target object for deletion is already in transient state)
    sfErrCallbackFailed = 3,
    sfErrNotInEditingMode = 4,
    sfErrDbCannotRollback = 5,
    sfErrUnknown = 6
  }
}
