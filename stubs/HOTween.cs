// Stand-in for the HOTween tweening package (Holoville.HOTween), not the real package: the
// scripts only import its namespace, so one empty type keeps it there.
namespace Holoville.HOTween
{
	public class HOTween
	{
	}
}
