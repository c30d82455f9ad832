// Stand-in for the Mobile Native Popups plug-in: a device's native dialogs. A popup that shows is
// held in MNPopup.Shown until one of its buttons is pressed; the host prints it and presses buttons.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MNDialogResult { RATED, REMIND, DECLINED, YES, NO }

public class MNFeaturePreview : MonoBehaviour { }

public class MNPopup
{
    public static MNPopup Shown;
    public string title, message;
    public readonly List<(string label, MNDialogResult result)> buttons = new List<(string, MNDialogResult)>();
    public event Action<MNDialogResult> OnComplete;

    // A button with an empty label is not shown.
    protected void Fill(string title, string message, params (string label, MNDialogResult result)[] all)
    {
        this.title = title;
        this.message = message;
        buttons.AddRange(Array.FindAll(all, b => b.label != string.Empty));
    }

    public bool Press(string label)
    {
        int index = buttons.FindIndex(b => b.label == label);
        if (index < 0) return false;
        Shown = null;
        OnComplete?.Invoke(buttons[index].result);
        return true;
    }
}

public class MobileNativeRateUs : MNPopup
{
    public MobileNativeRateUs(string title, string message, string yes, string later, string no) =>
        Fill(title, message, (yes, MNDialogResult.RATED), (later, MNDialogResult.REMIND), (no, MNDialogResult.DECLINED));

    public void Start() => Shown = this;
}

public class MobileNativeMessage : MNPopup
{
    public MobileNativeMessage(string title, string message)
    {
        Fill(title, message, ("Ok", MNDialogResult.YES));
        Shown = this;
    }
}

public static class MNP
{
    // No preloader is ever shown, so there is nothing to hide.
    public static void HidePreloader() { }
}
