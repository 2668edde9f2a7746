/*
 * A MonoBehaviour whose constructor fills leaderName with twelve names, the same twelve, in the
 * same order, that begin drawCard's larger pool. Nothing in this class reads the list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class leaderNames : MonoBehaviour
{
    public List<string> leaderName;

    public leaderNames(){
        List<string> leaderNames = new List<string>();
        leaderNames.Add("Alexander");
        leaderNames.Add("John");
        leaderNames.Add("Charles");
        leaderNames.Add("Elizabeth");
        leaderNames.Add("Louis");
        leaderNames.Add("Mary");
        leaderNames.Add("Robert");
        leaderNames.Add("Cleopatra");
        leaderNames.Add("Boudicca");
        leaderNames.Add("Atilla");
        leaderNames.Add("Maria");
        leaderNames.Add("Augustus");

        leaderName = leaderNames;
    }
}
