/*
 * Checks the Inventory script on a small scene: a player at x 5 with box, body, controller and
 * inventory, and twelve collectible trigger prefabs, the eleven level ingredients then "Cheese".
 * Each test copies prefabs onto the player and runs frames so the contacts are reported. It then
 * checks that no collectible is left in the scene and whether inventoryFull is set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    static readonly string[] Names = Level.Ingredients;
    SimplePlatformController m_Player;
    readonly List<GameObject> m_Prefabs = new List<GameObject>();

    public InventoryTests()
    {
        Scenes.Load(() =>
        {
            var player = new GameObject("Player") { tag = "Player" };
            player.transform.position = new Vector3(5, 0, 0);
            player.AddComponent<Collider2D>();
            player.AddComponent<Rigidbody2D>();
            m_Player = player.AddComponent<SimplePlatformController>();
            m_Player.groundCheck = player.transform;
            player.AddComponent<Inventory>();
            foreach (var name in new List<string>(Names) { "Cheese" })
            {
                var prefab = new GameObject(name, prefab: true) { tag = "Collectible" };
                prefab.AddComponent<Collider2D>().isTrigger = true;
                m_Prefabs.Add(prefab);
            }
        });
    }

    /// <summary>
    /// The copy appears on the player, so the boxes overlap, and the player's Rigidbody2D lets the
    /// next frame report the contact.
    /// </summary>
    GameObject Touch(int prefab)
    {
        var item = Object.Instantiate(m_Prefabs[prefab], m_Player.transform.position, Quaternion.identity);
        Engine.Frame();
        return item;
    }

    [Fact]
    public void TheElevenIngredientsFillTheInventory()
    {
        for (int i = 0; i < Names.Length; i++)
            Touch(i);
        Engine.Frame();
        Assert.True(m_Player.inventoryFull);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Collectible"));
    }

    [Fact]
    public void AnotherNameIsDestroyedAndTenDoNotComplete()
    {
        for (int i = 0; i < Names.Length - 1; i++)
            Touch(i);
        // Index 11 is the extra "Cheese" prefab.
        Touch(Names.Length);
        Engine.Frame();
        Assert.Empty(GameObject.FindGameObjectsWithTag("Collectible"));
        Assert.False(m_Player.inventoryFull);
    }
}
