/*
 * Holds a list of kingdom names and a list of border colors; it has no behavior of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class kingdomManager : MonoBehaviour
{
    public List<string> kingdoms;
    public List<Color> borders;
}
