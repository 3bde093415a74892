/*
 * Pause flag and current level; LoadScene hands one instance to car and menu.
 */
using UnityEngine;

public class Save_score : MonoBehaviour {

    public bool Pause;
    public int current_lvl;
}
