/// <summary>
/// Element of divers, enemies and gems. PURPLE blocks are dust; LIFE is the life gem; ANY matches
/// every element. Lists indexed by element use these values.
/// </summary>
public enum ELEMENT
{
	NONE,
	RED,
	BLUE,
	GREEN,
	WHITE,
	PURPLE,
	LIFE,
	ANY
}
