/*
 * Drives the modification menu, where seven buttons each toggle one page in ModificationPages.
 * Each handler flips its own flag. Opening a page activates it, deactivates the other six and
 * clears their flags, so at most one flag is true after any handler runs. Closing only hides that
 * page. The index order is paints 0, wheels 1, spoilers 2, neons 3, hoods 4, roofs 5, glass 6, so
 * the array needs at least seven entries.
 */
using UnityEngine;

public class Features : MonoBehaviour {

	public GameObject[] ModificationPages;

	/// <summary>
	/// Each flag mirrors whether its page is open. They start false, so the first press of any
	/// button opens its page.
	/// </summary>
	private bool Paints = false;
	private bool Wheels = false;
	private bool Spoilers = false;
	private bool Neons = false;
	private bool Hoods = false;
	private bool Roofs = false;
	private bool Glass = false;

	void Start ()
    {
	
	}

    void Update ()
    {

	}

    /// <summary>
    /// Clearing the other flags matters. Without it, after opening Wheels and then Paints, the next
    /// Wheels press would flip Wheels to false and hide an already hidden page instead of opening
    /// it.
    /// </summary>
    public void PaintsUI ()
    {
		Paints = !Paints;
		if(Paints)
		{
		ModificationPages[0].SetActive(true);	
		ModificationPages[1].SetActive(false);
		ModificationPages[2].SetActive(false);
		ModificationPages[3].SetActive(false);
		ModificationPages[4].SetActive(false);
		ModificationPages[5].SetActive(false);
		ModificationPages[6].SetActive(false);

        Wheels = false; Spoilers = false; Neons = false; Hoods = false; Roofs = false; Glass = false;
		}
		else
		{
		// A second press on the same button lands here: the flag is now false and only page 0 is
		// hidden, leaving no page open.
		ModificationPages[0].SetActive(false);	
        }
	}

    /// <summary>
    /// Same toggle as PaintsUI, for page 1.
    /// </summary>
    public void WheelsUI()
    {
		Wheels = !Wheels;
		if(Wheels)
		{
		ModificationPages[0].SetActive(false);	
		ModificationPages[1].SetActive(true);
		ModificationPages[2].SetActive(false);
		ModificationPages[3].SetActive(false);
		ModificationPages[4].SetActive(false);
		ModificationPages[5].SetActive(false);
		ModificationPages[6].SetActive(false);

        Paints = false; Spoilers = false; Neons = false; Hoods = false; Roofs = false; Glass = false;
        }
		else
		{
		ModificationPages[1].SetActive(false);	
        }
	}

    public void SpoilersUI()
    {
		Spoilers = !Spoilers;
		if(Spoilers)
		{
		ModificationPages[0].SetActive(false);	
		ModificationPages[1].SetActive(false);
		ModificationPages[2].SetActive(true);
		ModificationPages[3].SetActive(false);
		ModificationPages[4].SetActive(false);
		ModificationPages[5].SetActive(false);
		ModificationPages[6].SetActive(false);

        Paints = false; Wheels = false; Neons = false; Hoods = false; Roofs = false; Glass = false;
        }
		else
		{
		ModificationPages[2].SetActive(false);	
        }
	}

    public void NeonsUI()
    {
		Neons = !Neons;
		if(Neons)
		{
		ModificationPages[0].SetActive(false);	
		ModificationPages[1].SetActive(false);
		ModificationPages[2].SetActive(false);
		ModificationPages[3].SetActive(true);
		ModificationPages[4].SetActive(false);
		ModificationPages[5].SetActive(false);
		ModificationPages[6].SetActive(false);

        Paints = false; Wheels = false; Spoilers = false; Hoods = false; Roofs = false; Glass = false;
        }
		else
		{
		ModificationPages[3].SetActive(false);	
        }
	}

    public void HoodsUI()
    {
		Hoods = !Hoods;
		if(Hoods)
		{
		ModificationPages[0].SetActive(false);	
		ModificationPages[1].SetActive(false);
		ModificationPages[2].SetActive(false);
		ModificationPages[3].SetActive(false);
		ModificationPages[4].SetActive(true);
		ModificationPages[5].SetActive(false);
		ModificationPages[6].SetActive(false);

        Paints = false; Wheels = false; Spoilers = false; Neons = false; Roofs = false; Glass = false;
        }
		else
		{
		ModificationPages[4].SetActive(false);	
        }
	}

    public void RoofsUI()
    {
		Roofs = !Roofs;
		if(Roofs)
		{
		ModificationPages[0].SetActive(false);	
		ModificationPages[1].SetActive(false);
		ModificationPages[2].SetActive(false);
		ModificationPages[3].SetActive(false);
		ModificationPages[4].SetActive(false);
		ModificationPages[5].SetActive(true);
		ModificationPages[6].SetActive(false);

        Paints = false; Wheels = false; Spoilers = false; Neons = false; Hoods = false; Glass = false;
        }
		else
		{
		ModificationPages[5].SetActive(false);	
        }
	}

    /// <summary>
    /// Same toggle for page 6, the highest index the array must hold.
    /// </summary>
    public void GlassUI()
    {
		Glass = !Glass;
		if(Glass)
		{
		ModificationPages[0].SetActive(false);	
		ModificationPages[1].SetActive(false);
		ModificationPages[2].SetActive(false);
		ModificationPages[3].SetActive(false);
		ModificationPages[4].SetActive(false);
		ModificationPages[5].SetActive(false);
		ModificationPages[6].SetActive(true);

        Paints = false; Wheels = false; Spoilers = false; Neons = false; Hoods = false; Roofs = false;
        }
		else
		{
		ModificationPages[6].SetActive(false);	
        }
	}
}
