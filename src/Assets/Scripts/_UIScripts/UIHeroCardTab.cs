/*
 * Empty MonoBehaviour that holds only a no-argument constructor.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIHeroCardTab : MonoBehaviour {

	public UIHeroCardTab(){

	}
}
