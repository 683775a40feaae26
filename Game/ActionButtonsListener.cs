/*
 * Routes on-screen attack buttons to the player's combat script. Start caches the playerCombat
 * component of the object tagged "MyPlayer". Each punch method then checks the script's canAct
 * flag and whether a punch clip is already playing before passing its move name to CallAttack, so
 * a new punch cannot start over another. Start must run before any button method, since they all
 * read the cached script.
 */
using System;
using UnityEngine;

[Serializable]
public class ActionButtonsListener : MonoBehaviour
{
    private playerCombat playerCombatScript;
    
    public virtual void Start()
    {
        // Looked up once here, so button presses do not search the scene.
        playerCombatScript = (playerCombat)GameObject.FindGameObjectWithTag("MyPlayer").GetComponent("playerCombat");
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void AttackJab()
    {
        // canAct is tested first, so when it is false that log is written even while a punch is
        // playing.
        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack("jab");
            }
            else
            {
                Debug.Log("Player currently in action");
            }
        }
        else
        {
            Debug.Log("Player cannot act Jab");
        }
    }
    
    public virtual void AttackCross()
    {
        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack("cross");
            }
            else
            {
                Debug.Log("Player currently in action");
            }
        }
        else
        {
            Debug.Log("Player cannot act Jab");
        }
    }
    
    public virtual void AttackUpperCutLeft()
    {
        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack("uppercutleft");
            }
            else
            {
                Debug.Log("Player currently in action");
            }
        }
        else
        {
            Debug.Log("Player cannot act Jab");
        }
    }
    
    public virtual void AttackUpperCutRight()
    {
        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack("uppercutright");
            }
            else
            {
                Debug.Log("Player currently in action");
            }
        }
        else
        {
            Debug.Log("Player cannot act Jab");
        }
    }
    
    public virtual void AttackCovered()
    {
        // Sent without the canAct or playing-clip checks the punch methods use.
        playerCombatScript.CallAttack("cubrirse");
    }
    
    public virtual bool isPlayingPunchAnimation()
    {
        // Uses the Animation on the combat script's own object and checks the same four clip names
        // the punch methods pass to CallAttack.
        Animation punchAnimation = playerCombatScript.gameObject.GetComponent<Animation>();
        // Each later check runs only while nothing has matched yet, so the result is true if any
        // one of the four clips is playing.
        bool punchAnim = punchAnimation.IsPlaying("jab");
        if (!punchAnim)
        {
            punchAnim = punchAnimation.IsPlaying("cross");
        }
        if (!punchAnim)
        {
            punchAnim = punchAnimation.IsPlaying("uppercutleft");
        }
        if (!punchAnim)
        {
            punchAnim = punchAnimation.IsPlaying("uppercutright");
        }
        return punchAnim;
    }
    
    public void Main()
    {
    }
}
