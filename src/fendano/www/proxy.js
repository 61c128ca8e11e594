function FindProxyForURL(url, host)
{
//FENDANOWhiteList
}
