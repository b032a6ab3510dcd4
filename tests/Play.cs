using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host's scenes through the same frame loop as the program.</summary>
static class Play
{
    public static string Start(string scene)
    {
        Console.SetError(TextWriter.Null);
        Program.Start(scene);
        return Run("1*");
    }

    public static string Run(params string[] lines)
    {
        string status = null;
        foreach (var line in lines) status = Program.Step(line) ?? status;
        return status;
    }

    public static T Find<T>() => StandInEngine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    public static T[] All<T>() => StandInEngine.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
    public static PlayerBehavior Player => Find<PlayerBehavior>();

    /// <summary>Starts the level in a form, with the first spawned enemy placed at x on the ground.</summary>
    public static EnemyBehavior LevelWithEnemy(string formKey, float playerX, float enemyX)
    {
        Start("Level");
        Run(formKey, "30*");
        var enemy = Find<EnemyBehavior>();
        Player.transform.position = new Vector3(playerX, -0.5f);
        enemy.transform.position = new Vector3(enemyX, -0.5f);
        return enemy;
    }
}
