// A plain stand-in for the ad service (its banner and its "more games" page), which is not rebuilt:
// it keeps whether the banner shows and prints a line for what each call does.
using System;

public class AdsHandler
{
	public static AdsHandler Instance = new AdsHandler ();
	public bool b_bannerVisible = true;

	public void HideAdmob ()
	{
		b_bannerVisible = false;
		Console.WriteLine ("ad banner hidden");
	}
	public void VisibleAdmob ()
	{
		b_bannerVisible = true;
		Console.WriteLine ("ad banner shown");
	}
	public void LoadMoreFun ()
	{
		Console.WriteLine ("more games page opened");
	}
}
