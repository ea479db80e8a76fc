/// <summary>
/// Contract for a control with a settable boolean Value and name.
/// </summary>
public interface IRadioButton
{
	bool Value {get;set;}
	string name {get;set;}
}
