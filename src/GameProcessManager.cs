/*
 * Holds the static state of the level in progress: money, lives, enemy path, game state, screen
 * anchors, tower level caps, allowed upgrades and level rewards. Money changes go through AddMoney
 * and SpendMoney, which raise OnMoneyChanged. AddMoney also forces the tutorial keyed by the new
 * total. WinGame and LoseGame set the state to GAMEOVER and raise their events, which
 * GameStateController handles. Reset drops every event subscriber and restores PLAY, so scene
 * objects have to subscribe again after it.
 */
using UnityEngine;
using Magenta;
using System.Collections.Generic;

public static class GameProcessManager
{
    public delegate void GameLoseHandler();
    public delegate void GameWinHandler();
    public delegate void MoneyChangedEvent();

    public static event MoneyChangedEvent OnMoneyChanged;
    public static event GameWinHandler OnWinGame;
    public static event GameWinHandler OnLoseGame;

    public static int Money = 0;
    
    public static int Lifes = 10;
    public static int Funds = 0;
    public static PathPoint[] Path;
    public static GameStates State;

    public static Vector3 BottomAnchor;
    public static Vector3 TopAnchor;
    public static Vector3 LeftAnchor;
    public static Vector3 RightAnchor;
    
    public static int MgMaxLevel = 3;
    public static int CannonMaxLevel = 3;
    public static int SniperMaxLevel = 3;
    public static int FreezeMaxLevel = 3;

    public static List<string> AllowedUpgrades = new List<string>();

    public static int LevelCompleteReward;
    public static int LevelHalfHealthReward;
    public static int LevelFullHealthReward;

    public static void AddMoney(int reward)
    {
        Money += reward;

        // The key is built from the new total: with 50 money, a reward of 25 forces "Money_75".
        TutorialController.StartTutorialForce("Money_" + Money);

		if (OnMoneyChanged != null)
        {
            OnMoneyChanged();
        }
    }

    public static void SpendMoney(int count)
    {
        Money -= count;

		if (OnMoneyChanged != null)
        {
            OnMoneyChanged();
        }
    }

    public static void RemoveLife(int damage)
    {
        // Damage is ignored only once lives are already at or below zero. A hit that crosses zero
        // still applies in full, so 2 lives minus 3 gives -1.
        if (Lifes <= 0)
        {
            return;
        }

        Lifes -= damage;
    }

    public static void WinGame()
    {
        // WinGame does nothing when no lives remain, so the state and the win event stay
        // untouched.
        if (Lifes <= 0)
        {
            return;
        }

        State = GameStates.GAMEOVER;
        if (OnWinGame != null)
        {
            OnWinGame.Invoke();
        }
    }

    public static void LoseGame()
    {
        State = GameStates.GAMEOVER;
        if (OnLoseGame != null)
        {
            OnLoseGame.Invoke();
        }
    }

    public static void SetMoney(int startFunds)
    {
        Money = startFunds;
    }

    public static void SetLifes(int startLifes)
    {
        Lifes = startLifes;
    }

    public static void Reset()
    {
        TutorialController.IsActive = false;
        State = GameStates.PLAY;
        GunsTowerController.ResetStaticFields();

        // Subscribers from the previous scene are dropped here, so they are not called after the
        // level reloads.
        OnMoneyChanged = null;
        OnWinGame = null;
        OnLoseGame = null;
    }

}
