/// <summary>
/// Global callback delegate shapes taking up to three arguments, with or without a return value,
/// plus event-mode options and touch and raw-axis handler signatures.
/// </summary>
public delegate void vp_GlobalCallback();
public delegate R vp_GlobalCallbackReturn<R>();
public delegate R vp_GlobalCallbackReturn<T, R>(T arg1);
public delegate R vp_GlobalCallbackReturn<T, U, R>(T arg1, U arg2);
public delegate R vp_GlobalCallbackReturn<T, U, V, R>(T arg1, U arg2, V arg3);
public delegate void vp_GlobalCallback<T>(T arg1);
public delegate void vp_GlobalCallback<T, U>(T arg1, U arg2);
public delegate void vp_GlobalCallback<T, U, V>(T arg1, U arg2, V arg3);

public enum vp_GlobalEventMode
{
    DONT_REQUIRE_LISTENER = 0,
    REQUIRE_LISTENER = 1,
}

public delegate float vp_RawAxisEventHandler(string id);

/// <summary>
/// The values are distinct powers of two, so they combine with bitwise OR; for example,
/// RequireReceiver | IncludeInactive is 6.
/// </summary>
public enum vp_TargetEventOptions
{
    DontRequireReceiver = 1,
    RequireReceiver = 2,
    IncludeInactive = 4,
}

/// <summary>
/// Since hold defaults to false, callers may pass only the action.
/// </summary>
public delegate bool vp_TouchButtonActionEventHandler(string action, bool hold = false);
public delegate void vp_TouchButtonEventBinding();
public delegate void vp_TouchChangedEventBinding(vp_UIControl control);
public delegate void vp_TouchesEventHandler(vp_Touch touch);
