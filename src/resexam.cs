/// <summary>
/// Pairs a resource with a quantity, keeping the starting value in baseamount.
/// </summary>
public class resexam
{
	public allres mres;

	public double baseamount;

	public double amount;

	public resexam(allres source_, double amount_)
	{
		mres = source_;
		amount = amount_;
		baseamount = amount_;
	}

	public resexam()
	{
	}
}
