// Stand-in for the analytics service's Unity plug-in, not the real service: it sends nothing.
public static class AGameUtils
{
	public static void initAnalytics ()
	{
	}

	public static void closeAnalytics ()
	{
	}
}
