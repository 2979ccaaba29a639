// Stand-in for the Kongregate web portal's service: this build never runs on the portal.
public class Kongregate
{
    public static bool isKongregate = false;
    public static bool isConnected = false;
    public static bool purchaseOK = false;
    public static string username = string.Empty;
    public static string username1 = string.Empty;
}
