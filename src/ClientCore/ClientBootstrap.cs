namespace ClientCore
{
    public class ClientBootstrap : en.ClientBootstrap { }
}
