// Stand-in for the mobile native pop-ups plug-in (MobileNativeDialog, MobileNativeMessage): a dialog
// is logged and stays open, holding its OnComplete, until the host answers it
// (MobileNativeDialog.Open.Answer(MNDialogResult.YES)); a message is logged and needs no answer.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MobileNativeDialog
{
    private static readonly List<MobileNativeDialog> open = new List<MobileNativeDialog>();

    public Action<MNDialogResult> OnComplete = delegate { };

    private readonly string title;
    private readonly string message;

    public MobileNativeDialog(string title, string message)
    {
        this.title = title;
        this.message = message;
        open.Add(this);
        Debug.Log("MobileNativeDialog: " + title + " / " + message + " [yes/no]");
    }

    /// <summary>The latest dialog not yet answered, or null (host side).</summary>
    public static MobileNativeDialog Open
    {
        get { return open.Count == 0 ? null : open[open.Count - 1]; }
    }

    /// <summary>The player's answer (host side): closes the dialog and calls OnComplete with it.</summary>
    public void Answer(MNDialogResult result)
    {
        if (!open.Remove(this))
        {
            Debug.LogWarning("MobileNativeDialog: " + title + " was already answered");
            return;
        }
        Debug.Log("MobileNativeDialog: " + title + " answered " + result);
        Action<MNDialogResult> complete = OnComplete;
        if (complete == null)
        {
            return;
        }
        try
        {
            complete(result);
        }
        catch (Exception e)
        {
            // Like the engine, an exception in a script callback is logged, not thrown at the caller.
            Debug.LogError(e.ToString());
        }
    }

    /// <summary>Forgets every open dialog (host side, with Engine.Reset).</summary>
    public static void Reset()
    {
        open.Clear();
    }
}

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message)
    {
        Debug.Log("MobileNativeMessage: " + title + " / " + message);
    }
}
