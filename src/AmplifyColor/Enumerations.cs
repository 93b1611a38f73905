/*
 * Quality levels and tonemapping modes, where Photographic, FilmicHable and FilmicACES take the
 * values 1, 2 and 3.
 */
namespace AmplifyColor
{
	public enum Quality
	{
		Mobile = 0,
		Standard = 1
	}

	public enum Tonemapping
	{
		Disabled = 0,
		Photographic,
		FilmicHable,
		FilmicACES
	}
}
