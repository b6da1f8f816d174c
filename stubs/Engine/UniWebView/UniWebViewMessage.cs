// Stand-in for UniWebViewMessage of the UniWebView plugin: a message a page sends to the game (none is ever sent here).
public struct UniWebViewMessage
{
}
