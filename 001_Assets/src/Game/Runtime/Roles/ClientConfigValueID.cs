// ClientConfigValueID: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: ConfigValueId_414 (the number in its name); ConfigValueId_415 (the number in its name); ConfigValueId_416 (the number in its name).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

namespace Shark
{
	public enum ClientConfigValueID
	{
		ConfigValueId_414 = 414,
		ConfigValueId_415 = 415,
		ConfigValueId_416 = 416,
	}
}
