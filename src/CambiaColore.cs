/*
 * Steps a color by 0.1 on one channel per call, so repeated calls drift gradually. Callers use
 * only the static RichiamaCambioColore and keep their own direction and channel order through ref
 * parameters.
 */
using UnityEngine;

public class CambiaColore : MonoBehaviour
{

	float conta,delta;
	bool avanti;
	
	
	void Start ()
	{

	
	}
	
	// Update is called once per frame
	void Update ()
	{

	
	}
	
	private void ScegliNuovoColore ()
	{

	
	}
	

	
	/// <summary>
	/// Flips direction at the extremes before stepping. Avanti becomes true, which lowers channels,
	/// when a channel reaches 1 and the sum exceeds 2. It becomes false, which raises channels,
	/// when a channel is at most 0.1 and the sum is below 0.2. Each flip also draws a new order
	/// from 1 to 6. For example, (1, 0.6, 0.5) sums to 2.1, so Avanti turns true.
	/// </summary>
	public static Color RichiamaCambioColore (float AumentaRosso, float AumentaVerde, float AumentaBlu, ref bool Avanti, ref int Tipocolore)
	{
		if (AumentaRosso >= 1.0f || AumentaBlu >= 1.0f || AumentaVerde >= 1.0f)
		{
			if (AumentaRosso + AumentaBlu + AumentaVerde > 2.0f)
			{
				Avanti = true;
				Tipocolore = Random.Range (1, 7);
				Tipocolore = Mathf.Abs (Tipocolore);
				
			}
		}
		if (AumentaRosso <= 0.1f || AumentaBlu <= 0.1f || AumentaVerde <= 0.1f)
		{
			if (AumentaRosso + AumentaBlu + AumentaVerde < 0.2f)
			{
				Avanti = false;
				Tipocolore = Random.Range (1, 7);
				Tipocolore = Mathf.Abs (Tipocolore);
			}
		}
		
		Color Colore;
		if (Avanti) {
			Colore = Cambiacolore1 (AumentaRosso, AumentaVerde, AumentaBlu, Tipocolore);}
		else {
			Colore = CambiacoloreInverso (AumentaRosso, AumentaVerde, AumentaBlu, Tipocolore);
		}
		return Colore;
		
		
	}
	
	/// <summary>
	/// Adds 0.1 to the first channel below 1 in the order set by Tipocolore: 1 R,G,B; 2 G,R,B; 3
	/// G,B,R; 4 B,G,R; 5 B,R,G; 6 R,B,G. If all channels are at 1, the last channel in the order is
	/// still raised. Any other Tipocolore returns the color unchanged.
	/// </summary>
	private static Color CambiacoloreInverso (float AumentaRosso, float AumentaVerde, float AumentaBlu, int Tipocolore)
	{
		switch (Tipocolore)
		{
		case 1:
			if (AumentaRosso < 1)
			{
				AumentaRosso += 0.1f;
			}
			else if (AumentaVerde < 1)
			{
				AumentaVerde += 0.1f;
			}
			else
			{
				AumentaBlu += 0.1f;
			}
			break;
		
		case 2:
			if (AumentaVerde < 1)
			{
				AumentaVerde += 0.1f;
			}
			else if (AumentaRosso < 1)
			{
				AumentaRosso += 0.1f;
			}
			else
			{
				AumentaBlu += 0.1f;
			}
			break;
		case 3:
			if (AumentaVerde < 1)
			{
				AumentaVerde += 0.1f;
			}
			else if (AumentaBlu < 1)
			{
				AumentaBlu += 0.1f;
			}
			else
			{
				AumentaRosso += 0.1f;
			}
			break;
		
		case 4:
			if (AumentaBlu < 1)
			{
				AumentaBlu += 0.1f;
			}
			else if (AumentaVerde < 1)
			{
				AumentaVerde += 0.1f;
			}
			else
			{
				AumentaRosso += 0.1f;
			}
			break;
		
		case 5:
			if (AumentaBlu < 1)
			{
				AumentaBlu += 0.1f;
			}
			else if (AumentaRosso < 1)
			{
				AumentaRosso += 0.1f;
			}
			else
			{
				AumentaVerde += 0.1f;
			}
			break;
		
		case 6:
			if (AumentaRosso < 1)
			{
				AumentaRosso += 0.1f;
			}
			else if (AumentaBlu < 1)
			{
				AumentaBlu += 0.1f;
			}
			else
			{
				AumentaVerde += 0.1f;
			}
			break;
		}
		return new Color (AumentaRosso, AumentaVerde, AumentaBlu);
	}
	
	/// <summary>
	/// Mirrors CambiacoloreInverso: it subtracts 0.1 from the first channel above 0, using the same
	/// six orders. Example: (1, 0.6, 0.5) with order 3 becomes (1, 0.5, 0.5).
	/// </summary>
	private static Color Cambiacolore1 (float AumentaRosso, float AumentaVerde, float AumentaBlu, int Tipocolore)
	{
		switch (Tipocolore)
		{
		case 1:
			if (AumentaRosso > 0)
			{
				AumentaRosso -= 0.1f;
			}
			else if (AumentaVerde > 0)
			{
				AumentaVerde -= 0.1f;
			}
			else
			{
				AumentaBlu -= 0.1f;
			}
			break;
		
		case 2:
			if (AumentaVerde > 0)
			{
				AumentaVerde -= 0.1f;
			}
			else if (AumentaRosso > 0)
			{
				AumentaRosso -= 0.1f;
			}
			else
			{
				AumentaBlu -= 0.1f;
			}
			break;
		case 3:
			if (AumentaVerde > 0)
			{
				AumentaVerde -= 0.1f;
			}
			else if (AumentaBlu > 0)
			{
				AumentaBlu -= 0.1f;
			}
			else
			{
				AumentaRosso -= 0.1f;
			}
			break;
		
		case 4:
			if (AumentaBlu > 0)
			{
				AumentaBlu -= 0.1f;
			}
			else if (AumentaVerde > 0)
			{
				AumentaVerde -= 0.1f;
			}
			else
			{
				AumentaRosso -= 0.1f;
			}
			break;
		
		case 5:
			if (AumentaBlu > 0)
			{
				AumentaBlu -= 0.1f;
			}
			else if (AumentaRosso > 0)
			{
				AumentaRosso -= 0.1f;
			}
			else
			{
				AumentaVerde -= 0.1f;
			}
			break;
		
		case 6:
			if (AumentaRosso > 0)
			{
				AumentaRosso -= 0.1f;
			}
			else if (AumentaBlu > 0)
			{
				AumentaBlu -= 0.1f;
			}
			else
			{
				AumentaVerde -= 0.1f;
			}
			break;
		}
		return new Color (AumentaRosso, AumentaVerde, AumentaBlu);
	}
}
