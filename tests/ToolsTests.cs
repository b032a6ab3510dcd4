/*
 * Exercises the Tools helpers inside a started scene, so their frame-driven parts run through
 * Play's loop: raycast controllers against solid boxes, drawing, range searches and callbacks over
 * tagged objects, angle arithmetic, input edges, transform and spawn helpers, and status bars
 * bound to variables. Layer 16 boxes are solids through a mask of 1 << 16, layer 14 holds actors
 * and targets, and objects with another tag or layer are placed so searches must skip them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tools;
using Tools.Draw;
using Tools.Interaction;
using Tools.Math;
using Tools.PlayerInput;
using Tools.StatusBar;
using UnityEngine;
using Xunit;

public class ToolsTests
{
    /// <summary>
    /// Builds a named, tagged object on a layer, with a square BoxCollider2D of side size centred
    /// at position.
    /// </summary>
    static GameObject Box(string name, string tag, int layer, Vector2 position, float size = 0.2f)
    {
        var box = new GameObject(name) { tag = tag, layer = layer };
        box.transform.position = position;
        box.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return box;
    }

    [Fact]
    public void OldControllersMoveByTheAxesAndStopAtSolids()
    {
        // Both controllers, held as their common RaycastController_Old type, run the same steps on
        // a freshly started scene.
        foreach (var kind in new[] { "new", "old" })
        {
            Play.Start("Menu");
            Box("Wall", "Untagged", 16, new Vector2(5, 0), 4);
            var actor = Box("Actor", "Untagged", 14, Vector2.zero, 1);
            RaycastController_Old controller = kind == "new" ? actor.AddComponent<PlayerController>() : actor.AddComponent<PlayerController_Old>();
            controller.collisionMask = 1 << 16;
            Play.Run("60* D");
            Assert.Equal(1, actor.transform.position.x, 0.05f);          // axis 1 a second
            Play.Run("120* D");
            // The 1-wide actor's half width of 0.5 keeps its centre 0.5 short of that face.
            Assert.Equal(2.5f, actor.transform.position.x, 0.02f);       // the wall's face at 3
            Play.Run("30* W");
            Assert.Equal(0.5f, actor.transform.position.y, 0.05f);
        }
    }

    [Fact]
    public void OldControllerStopsAtTheNearestOfSeveralHits()
    {
        Play.Start("Menu");
        Box("NearLowWall", "Untagged", 16, new Vector2(0.61f, -0.4f));   // faces 0.015 and 0.025 ahead of the rays
        Box("FarHighWall", "Untagged", 16, new Vector2(0.62f, 0.4f));
        Box("NearLeftFloor", "Untagged", 16, new Vector2(-0.4f, -0.6f));  // 0.005 and 0.01 below
        Box("FarRightFloor", "Untagged", 16, new Vector2(0.4f, -0.605f));
        // Starting 1/60 left of the origin, the first D frame brings the actor's centre to x 0.
        var actor = Box("Actor", "Untagged", 14, new Vector2(-1f / 60, 0), 1);
        actor.AddComponent<PlayerController>().collisionMask = 1 << 16;
        Play.Run("D", "D", "S");                                          // the first move casts one ray: none hits
        // The second D and the S each stop at the nearer of two blockers rather than the farther
        // one.
        Assert.Equal(0.005f, actor.transform.position.x, 4);              // not the 1/60 asked for
        Assert.Equal(-0.005f, actor.transform.position.y, 4);
    }

    [Fact]
    public void DrawLinesEllipsesCirclesAndSprites()
    {
        Play.Start("Menu");
        // Points, width, colour, alpha 0.8 and a 1 second life; 30 frames later half the life is
        // left, so alpha is 0.4.
        var line = Draw.Line(new[] { Vector3.zero, Vector3.one }, 0.1f, Color.red, 0.8f, 1, true);
        var renderer = line.GetComponent<LineRenderer>();
        Play.Run("30*");
        Assert.Equal(0.4f, renderer.startColor.a, 0.02f);              // fades with the life left
        // 62 frames in all outlast the 1 second life, so the line object and its material are
        // destroyed.
        Play.Run("32*");
        Assert.True(line == null);
        Assert.True(renderer.material == null);

        var target = new GameObject("Target");
        var follow = Draw.Line(new[] { target.transform }, 0.1f, Color.red, 1, 10, false).GetComponent<LineRenderer>();
        target.transform.position = new Vector3(2, 3);
        Play.Run("2*");
        Assert.Equal(new Vector3(2, 3), follow.GetPosition(0));

        var ellipse = Draw.Ellipse(new Vector2(1, 1), 4, 0.1f, 2, 1, Color.green, 1, false).GetComponent<LineRenderer>();
        // Four segments give five positions, the last closing the loop on the first.
        Assert.Equal(5, ellipse.positionCount);
        // Points step by 90 degrees from 20, x scaled by 2 and y by 1 about the centre (1, 1).
        Assert.Equal(1 + 2 * Mathf.Cos(20 * Mathf.Deg2Rad), ellipse.GetPosition(0).x, 0.001f);
        Assert.Equal(1 + Mathf.Sin(110 * Mathf.Deg2Rad), ellipse.GetPosition(1).y, 0.001f);
        Assert.Equal(ellipse.GetPosition(0).x, ellipse.GetPosition(4).x, 0.001f);

        var circle = Draw.Circle(new Vector2(2, 2), 3, Color.red, 0.5f, false);
        Assert.Equal(new Vector3(3, 3, 0), circle.transform.localScale);
        Assert.Equal("spr_Circle", circle.GetComponent<SpriteRenderer>().sprite.name);
        Play.Run("2*");
        Assert.True(circle == null);                                   // no life span: gone after its first update

        var host = new GameObject("Host");
        host.AddSprite(SpriteType.Square, 2, Color.white, 0.5f, 3);
        var sprite = host.GetComponent<SpriteRenderer>();
        Assert.Equal(("spr_Square", 0.5f, 3), (sprite.sprite.name, sprite.color.a, sprite.sortingOrder));
        Assert.Equal(2, host.transform.localScale.x);
    }

    [Fact]
    public void FindAndInteract()
    {
        Play.Start("Menu");
        // Distances from the origin are 1, 2 and 4; within range 3 only Near and Middle count, and
        // the Player tag and layer 16 rule out the two boxes at 0.5.
        var near = Box("Near", "Enemy", 14, new Vector2(1, 0));
        var middle = Box("Middle", "Enemy", 14, new Vector2(0, 2));
        var far = Box("Far", "Enemy", 14, new Vector2(-4, 0));
        Box("Friend", "Player", 14, new Vector2(0.5f, 0));
        Box("OtherLayer", "Enemy", 16, new Vector2(0.5f, 0));

        Assert.Equal(new[] { near, middle }, Find.Inrange(Vector3.zero, 3, "Enemy", 14));
        Assert.Contains(Find.FirstInrange(Vector3.zero, 3, "Enemy", 14), new[] { near, middle });
        Assert.True(Find.IsInrange(Vector3.zero, 3, "Enemy", 14));
        Assert.False(Find.IsTargetInrange(Vector3.zero, 3, "Enemy", 14, far));
        Assert.Same(near, Find.Near(Vector3.zero, 3, "Enemy", 14));
        Assert.Same(middle, Find.NearExcluded(Vector3.zero, 3, "Enemy", 14, near));
        // Far picks the farthest object inside the range, Middle; FarNoRange ignores the range and
        // picks Far.
        Assert.Same(middle, Find.Far(Vector3.zero, 3, "Enemy", 14));
        Assert.Same(far, Find.FarNoRange(Vector3.zero, "Enemy", 14));
        Assert.Same(near, Find.Priority(Vector2.zero, 3, "Enemy", 14, TargetPriority.Near));
        // The extra predicate keeps only objects above y 1, leaving Middle.
        Assert.Same(middle, Find.Near(Vector3.zero, 3, "Enemy", 14, "tall", (c, o) => o.transform.position.y > 1));
        // Priority throws for TargetPriority.Weak.
        Assert.Throws<Exception>(() => Find.Priority(Vector2.zero, 3, "Enemy", 14, TargetPriority.Weak));
        // Strong ranks by the given key, here the y position, and takes the largest.
        Assert.Same(middle, Find.Strong(Vector3.zero, 3, "Enemy", 14, o => o.transform.position.y));
        Assert.Same(far, Find.NearSpecific(Vector3.zero, 10, new[] { far }));

        var hit = new List<string>();
        Interact.Inrange(Vector3.zero, 3, "Enemy", 14, o => hit.Add(o.name));
        Interact.Inrange(Vector3.zero, 3, "Enemy", 14, (o, tag) => hit.Add(tag + o.name), "x");
        Interact.Inrange_Excluded(Vector3.zero, 3, "Enemy", 14, near, o => hit.Add("not " + o.name));
        // The distance callback receives 1 for Near and 2 for Middle.
        Interact.Inrange_UseDistance(Vector3.zero, 3, "Enemy", 14, (o, d) => hit.Add(o.name + d));
        // From (1, 0) within 1.5 only Near is reached, Middle being about 2.24 away, and the
        // position handed to the callback has x 1.
        Interact.Inrange_UsePosition(new Vector3(1, 0), 1.5f, "Enemy", 14, (o, p) => hit.Add(o.name + p.x));
        Interact.With((a, b) => hit.Add(a + b), "with", 1);
        Assert.Equal(new[] { "Near", "Middle", "xNear", "xMiddle", "not Middle", "Near1", "Middle2", "Near1", "with1" }, hit);
    }

    [Fact]
    public void MathVectorsColoursInputAndTime()
    {
        // Lengthdir takes degrees: 2·cos 60° and 2·sin 30° are both 1.
        Assert.Equal(1, Calcf.LengthdirX(2, 60), 0.0001f);
        Assert.Equal(1, Calcf.LengthdirY(2, 30), 0.0001f);
        Assert.Equal(270, Calcf.AngleToPosition360(Vector3.zero, new Vector3(0, -1)), 0.001f);
        // The point lies at 170 degrees; shifting by 30 gives 200, reported as -160.
        Assert.Equal(-160, Calcf.AngleToPositionShifted(Vector3.zero, new Vector3(-1, Mathf.Tan(10 * Mathf.Deg2Rad)), 30), 0.01f);
        Assert.Equal(20, Calcf.ReverseAngle(200));
        Assert.Equal(-20, Calcf.ShiftAngle(-30, 10));
        // The z of 9 plays no part: the planar distance from (0, 0) to (3, 4) is 5.
        Assert.Equal(5, Calcf.DistanceToPoint(new Vector3(0, 0, 9), 3, 4));
        Assert.Equal(0.5f, Calcf.PercentInRange(15, 10, 20));
        Assert.Equal(new[] { 90f, 60, 45 }, new[] { Calcf.Asin(1), Calcf.Acos(0.5f), Calcf.Atan(1) }.Select(Mathf.Round));   // degrees
        Assert.Equal((10, 15, 10), (Calcf.RoundToFactor(12, 5), Calcf.CeilToFactor(12, 5), Calcf.FloorToFactor(14, 5)));
        // 6 within 0..10 gives 1 - 0.6 = 0.4.
        Assert.Equal(0.4f, Calcf.DistanceMultDefault(6, 0, 10, 1), 0.0001f);

        // DistanceMult rescales the ratio into minVal..maxVal unless the range is plain 0..1.
        Assert.Equal(1, Calcf.DistanceMult(3, 0, 10, 0.5f, 0, 1, 0));
        Assert.Equal(2, Calcf.DistanceMult(3, 0, 10, 0.5f, 0, 2, 0));
        Assert.Equal(0.7f, Calcf.DistanceMult(8, 0, 10, 0.5f, 0.5f, 1, 0), 0.0001f);
        // The last argument 1 takes a further 0.6 × 0.4 off the 0.4, giving 0.16.
        Assert.Equal(0.4f - 0.6f * 0.4f, Calcf.DistanceMult(6, 0, 10, 1, 0, 1, 1), 0.0001f);

        // Angle 0 points up the y axis, and Direction runs from the second point toward the first.
        Assert.True(new Vector2(0, 1) == Vector.Angle(0));
        Assert.Equal(new Vector3(1, 0), Vector.Direction(new Vector3(5, 0), Vector3.zero));
        Assert.Equal(new Vector2(2, 3), Vector.Add(new Vector2(1, 2), 1));
        Assert.Equal(165f / 255, Get.Color(ColorType.Orange).g);
        Assert.Equal(191f / 255, Get.Color(ColorType.DeepSkyBlue).g);
        Assert.Equal(-1, Get.Color((ColorType)99).r);
        // 30 a second over one frame of 1/60 s is 0.5.
        Assert.Equal(0.5f, Delta.Value(30), 0.0001f);

        Play.Start("Level");
        // Each of these lines is one frame: the button goes down, then stays held while Space goes
        // down, then both are released.
        Play.Run("Mouse0");
        Assert.True(PlayerInput.MouseLeft() && PlayerInput.MouseLeftDown());
        Play.Run("Mouse0 Space");
        Assert.True(PlayerInput.MouseLeft() && !PlayerInput.MouseLeftDown() && PlayerInput.Space_Down());
        Play.Run("mouse=1920,1080");
        Assert.True(PlayerInput.MouseLeftUp() && PlayerInput.Space_Up());
        // Screen point (1920, 1080) is the top-right corner; the test expects it 5 units above and
        // 5 × 1920/1080 right of the camera.
        var corner = Camera.main.transform.position + new Vector3(5 * 1920f / 1080, 5);
        Assert.True((Vector2)corner == Mouse.Position());
        Assert.Equal(new Vector2(1920, 1080), Mouse.PositionGUI());
    }

    [Fact]
    public void SetAndSpawn()
    {
        Play.Start("Menu");
        var box = new GameObject("Box");
        box.AddSprite(SpriteType.Square, 1, Color.white, 1);
        var collider = box.AddComponent<BoxCollider2D>();
        box.transform.SetScale(2, collider);
        Assert.Equal(new Vector2(0.01f, 0.01f), collider.size);        // the 1 pixel sprite at 100 pixels a unit

        box.transform.position = new Vector3(0, 0, 7);
        box.transform.SetPosition(1, 2);
        Assert.Equal(new Vector3(1, 2, 7), box.transform.position);
        box.transform.SetPositionY(5);
        Assert.Equal(new Vector3(1, 5, 7), box.transform.position);
        box.transform.SetAngle(30, 0, 0);
        box.transform.SetAngleZ(45);
        Assert.True(new Vector3(30, 0, 45) == box.transform.eulerAngles);   // keeps x and y
        box.transform.SetAngle(90);
        // The one-argument SetAngle sets z and clears x and y.
        Assert.True(new Vector3(0, 0, 90) == box.transform.eulerAngles);
        var rect = new GameObject("Rect").AddComponent<RectTransform>();
        rect.SetRectPosition(3, 4);
        rect.SetRectPositionX(5);
        Assert.Equal(new Vector2(5, 4), rect.anchoredPosition);
        var renderer = box.GetComponent<SpriteRenderer>();
        renderer.SetColor(ColorType.Indigo);
        Assert.Equal(130f / 255, renderer.color.b);

        var spawned = Spawn.Instance(new Vector2(3, 4), box, "Copy");
        // The copy gets the given name, the 2D position with z 0, and its own SpriteRenderer with
        // the same colour.
        Assert.Equal(("Copy", new Vector3(3, 4, 0)), (spawned.name, spawned.transform.position));
        Assert.NotSame(renderer, spawned.GetComponent<SpriteRenderer>());
        Assert.Equal(renderer.color, spawned.GetComponent<SpriteRenderer>().color);
        // Without a name the clone keeps the engine's "(Clone)" suffix, and InstanceAtNone with
        // null still yields an object named Empty.
        Assert.Equal("Box(Clone)", Spawn.InstanceAtPosition(1, 1, box).name);
        Assert.Equal("Empty", Spawn.InstanceAtNone(null, "Empty").name);

        Play.Start("Level");
        Play.Run("mouse=960,540");
        // The screen centre maps to the camera's x and y.
        Assert.Equal((Vector2)Camera.main.transform.position, (Vector2)Spawn.InstanceAtMouse(box).transform.position);
    }

    [Fact]
    public void StatusBarFollowsItsParentAndScalesWithTheValue()
    {
        Play.Start("Menu");
        var parent = new GameObject("Parent");
        float value = 10, max = 10, other = 1;
        var bar = StatusBarBuilder.Create(parent, StatusBarType.Rectangle, StatusBarDir.Left,
            new VariableRef<float>(() => value, v => value = v), new VariableRef<float>(() => max, v => max = v),
            new Vector2(0.5f, 0.1f), new Vector3(0, 1), Color.green);
        Assert.Equal("Parent's StatusBar", bar.name);
        parent.transform.position = new Vector3(3, 3);
        value = 5;
        Play.Run("1*");
        // The bar follows the parent at (3, 3) plus the offset (0, 1), with x moved back by the
        // full width 0.5 for the Left direction.
        Assert.Equal(new Vector3(2.5f, 4), bar.transform.position);
        Assert.Equal(0.25f, bar.transform.localScale.x);                // half of the width 0.5
        Assert.Equal(0.1f, bar.transform.localScale.y);

        // The new pair reads 1 of 4, a quarter of the 0.5 width: 0.125.
        bar.GetComponent<StatusBarBehavior>().ChangeVarRef(new VariableRef<float>(() => other, v => other = v), new VariableRef<float>(() => 4, v => { }));
        Play.Run("1*");
        Assert.Equal(0.125f, bar.transform.localScale.x);

        float zero = 0;                                                 // built at zero, in a range from -2
        var ranged = StatusBarBuilder.Create(parent, StatusBarType.Rectangle, StatusBarDir.Center, new VariableRef<float>(() => zero, v => zero = v),
            new[] { new VariableRef<float>(() => -2, v => { }), new VariableRef<float>(() => 2, v => { }) }, Vector2.one, Vector3.zero, Color.green);
        var gui = StatusBarBuilder.CreateGUI(parent, StatusBarType.Rectangle, 3, 4, Color.red, Color.green);
        Play.Run("1*");
        // Zero sits halfway in -2..2, so the width 1 scales to 0.5.
        Assert.Equal(0.5f, ranged.transform.localScale.x);
        // Center puts the pivot at (0.5, 0.5) pixels, the middle of the one-pixel sprite.
        Assert.True(new Vector2(0.5f, 0.5f) == ranged.GetComponent<SpriteRenderer>().sprite.pivot);
        Assert.Equal(0.75f, gui.transform.localScale.x);

        UnityEngine.Object.Destroy(parent);
        Play.Run("2*");
        // Destroying the parent removes the bar within two frames.
        Assert.True(bar == null);
    }
}
