public sealed class KeyboardHandlerAdapter : CefSharp.IKeyboardHandler {
    private readonly BrowserPanel browserPanel;
    public KeyboardHandlerAdapter(BrowserPanel panel) {
        browserPanel = panel;
    }
    public bool OnKeyEvent(CefSharp.IWebBrowser chromiumWebBrowser, CefSharp.IBrowser browser, CefSharp.KeyType type, int windowsKeyCode, int nativeKeyCode, CefSharp.CefEventFlags modifiers, bool isSystemKey) {
        return !((DrawableElement)browserPanel).IsKeyboardEnabled();
    }
    public bool OnPreKeyEvent(CefSharp.IWebBrowser chromiumWebBrowser, CefSharp.IBrowser browser, CefSharp.KeyType type, int windowsKeyCode, int nativeKeyCode, CefSharp.CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut) {
        return !((DrawableElement)browserPanel).IsKeyboardEnabled();
    }
}
