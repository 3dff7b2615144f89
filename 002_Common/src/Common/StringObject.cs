/*
 * The display value of one data item: its text and a state that tells the list how to colour it.
 */
namespace Common
{
	public class StringObject
	{
		public string text;
		public TypeStringObjcetState status = TypeStringObjcetState.Nothing;

		public StringObject(string text)
		{
			this.text = text;
		}

		public StringObject(string text, bool valid)
		{
			this.text = text;
			status = valid ? TypeStringObjcetState.Valid : TypeStringObjcetState.Invalid;
		}

		public void SetValid()
		{
			status = TypeStringObjcetState.Valid;
		}

		public void SetInValid()
		{
			status = TypeStringObjcetState.Invalid;
		}

		public override string ToString()
		{
			return text;
		}
	}
}
