/// <summary>
/// A store product as the SDK lists it: its id, description and the price text to show.
/// </summary>
public class IAPProduct
{
	public string productId;
	public string description;
	public string formattedPrice;

	public IAPProduct(string productId, string description, string formattedPrice)
	{
		this.productId = productId;
		this.description = description;
		this.formattedPrice = formattedPrice;
	}
}
