// SHARK_ERROR_CODE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SHARK_ERROR_CODE
	{
		SMD_ERREOR_REQ_ATTACHMENT_SUCCESS = 0,
		SMD_ERRNO_MAIL_NOT_EXIST = 1,
	}
}
