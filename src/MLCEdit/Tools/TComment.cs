/*
 * Holds a fixed name plus short and long comment text, empty by default.
 */
namespace MLCEdit.Tools
{
	public class TComment
	{
		public readonly string Name;
		public bool isCustomComment = false;

		public string shortComment = "";
		public string longComment = "";

		public TComment(string name)
		{
			Name = name;
		}
	}
}
