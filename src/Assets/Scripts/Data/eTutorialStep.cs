/*
 * Main tutorial steps, numbered from 0 in declaration order, so reordering or inserting a step
 * changes the number of every later step.
 */
using UnityEngine;

    public enum eTutorialStep
    {
        INTRODUCTION,
        AXOLOTL_DESCRIPTION,
        PET_TUTORIAL,
        PET_COMPLIMENT,
        PET_FINISH,
        FEED_TUTORIAL,
        FEED_WAIT_FILL,
        BAR_TUTORIAL,
        BAR_TUTORIAL_2,
        GUNK_ACTIVATE,
        SHOWER_TUTORIAL,
        TURN_OFF_SHOWER,
        TAP_EVOLUTION,
        DISABLE_TAP_TUTORIAL,
        SERPENT_REWARD_TUTORIAL,
        PRESENT_EGG,
        NEW_EGG_TUTORIAL,
        SHOW_CHILD,
        SHOW_CHILD_2,
        ENDTUTORIAL
    }
