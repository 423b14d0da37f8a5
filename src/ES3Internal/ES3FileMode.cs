/*
 * File access modes for reading, writing, or appending to existing contents.
 */
namespace ES3Internal
{
	public enum ES3FileMode
	{
		Read,
		Write,
		Append
	}
}
