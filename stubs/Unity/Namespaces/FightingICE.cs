// Stand-in for the namespace FightingICE, which files import and never use.
namespace FightingICE
{
	public static class FightingICENamespace
	{
	}
}
