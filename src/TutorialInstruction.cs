/*
 * Shows tutorial hint text in the attached GUIText. Start clears the text and sets its pixel
 * offset and font size once from the screen resolution. Each frame, Update picks a sentence from
 * the static PlayerPreferences.tutorialStep. It only does so while TutorialTransaction.movement is
 * 2; both values are set by other code.
 */
using System;using Boo.Lang;using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;[Serializable]
public class TutorialInstruction : MonoBehaviour
{
    public PlayerPreferences playerPreferencesScript;

    public virtual void Start()
    {
        guiText.text = String.Empty;
        // Screens at least 800 pixels wide get a fixed offset of (-64, -75) and size-20 text.
        // Narrower screens scale the offset with the screen and use size 10. For example, 480x320
        // gives x = -480/12.5 = -38.4 and y = -320/6.4 = -50.
        if (Screen.width >= 800)
        {
            int x = -64;
            Vector2 offsetForX = guiText.pixelOffset;
            offsetForX.x = x;
            guiText.pixelOffset = offsetForX;
            int y = -75;
            Vector2 offsetForY = guiText.pixelOffset;
            offsetForY.y = y;
            guiText.pixelOffset = offsetForY;
            this.guiText.fontSize = 20;
        }
        else
        {
            float x = -(Screen.width / 12.5f);
            Vector2 offsetForX = guiText.pixelOffset;
            offsetForX.x = x;
            guiText.pixelOffset = offsetForX;
            float y = -(Screen.height / 6.4f);
            Vector2 offsetForY = guiText.pixelOffset;
            offsetForY.y = y;
            guiText.pixelOffset = offsetForY;
            this.guiText.fontSize = 10;
        }
    }

    public virtual void Update()
    {
        // When movement is not 2, nothing is assigned and the last message stays on screen. Steps
        // 1 to 7 each have a sentence, and any other step clears the text.
        if (TutorialTransaction.movement == 2)
            switch (PlayerPreferences.tutorialStep)
            {
            case 1:
                (guiText).text = "Tilt Left/Right to Steer.";
                break;
            case 2:
                (guiText).text = "Zombies Jump Onto Your Vehicle to Flip You Over and Eat Your Brains.";
                break;
            case 3:
                (guiText).text = "Tap the Gun Icon to Switch Weapons.";
                break;
            case 4:
                (guiText).text = "Kill Zombies by Tapping on the Red Arrows to Fire.";
                break;
            case 5:
                (guiText).text = "Knock Zombies Off by Crashing Then into the Sides of Obstacles.";
                break;
            case 6:
                (guiText).text = "Crash Into the Center of An Obstacle and You will Lose";
                break;
            case 7:
                (guiText).text = "Are You Ready to drive with Zombies?";
                break;
            default:
                (guiText).text = String.Empty;
                break;
            }
    }

    public virtual void Main()
    {
    }
}
