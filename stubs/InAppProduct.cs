// Stand-in for a store product entry of the ad and store services (not rebuilt here).
public class InAppProduct
{
    public readonly string id;

    public InAppProduct(string id)
    {
        this.id = id;
    }
}
