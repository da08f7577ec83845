// Stand-in for the StartApp ads plug-in: no ad is shown here, so there is no banner to remove.
namespace StartApp
{
	public class StartAppWrapper
	{
		public static void removeBanner()
		{
		}
	}
}
