using CefSharp;
using System;

public sealed class PopupLifeSpanHandler : ILifeSpanHandler
{
    private Action<string> popupHandlers;
    private readonly BrowserPanel browserPanel;

    public PopupLifeSpanHandler(BrowserPanel x)
    {
        browserPanel = x;
    }

    public void AddPopupHandler(Action<string> x)
    {
        Action<string> action = popupHandlers;
        while (true)
        {
            Action<string> action2 = action;
            Action<string> value = (Action<string>)(object)Delegate.Combine((Delegate)action2, (Delegate)x);
            action = System.Threading.Interlocked.CompareExchange(ref popupHandlers, value, action2);
            if (action == action2)
            {
                break;
            }
        }
    }

    public void RemovePopupHandler(Action<string> x)
    {
        Action<string> action = popupHandlers;
        while (true)
        {
            Action<string> action2 = action;
            Action<string> value = (Action<string>)(object)Delegate.Remove((Delegate)action2, (Delegate)x);
            action = System.Threading.Interlocked.CompareExchange(ref popupHandlers, value, action2);
            if (action == action2)
            {
                break;
            }
        }
    }

    public bool DoClose(IWebBrowser x, IBrowser y)
    {
        return true;
    }

    public void OnAfterCreated(IWebBrowser x, IBrowser y)
    {
    }

    public void OnBeforeClose(IWebBrowser x, IBrowser y)
    {
    }

    public bool NotifyTargetUrl(IWebBrowser browserControl, string sourceUrl, string targetUrl, ref int left, ref int top, ref int width, ref int height)
    {
        popupHandlers?.Invoke(targetUrl);
        return true;
    }

    public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
    {
        newBrowser = null;
        if (((DrawableElement)browserPanel).GetMode() != 2)
        {
            browserPanel.NavigateTo(targetUrl);
        }
        return true;
    }
}
