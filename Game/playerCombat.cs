/*
 * CallAttack plays the animation it is given; subclasses can override it.
 */
using System;
using UnityEngine;

[Serializable]
public class playerCombat : MonoBehaviour
{
    public bool canAct = true;
    
    public virtual void CallAttack(string attack)
    {
        GetComponent<Animation>().Play(attack);
    }
}
