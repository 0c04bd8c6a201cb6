using UnityEngine;
using System.Collections.Generic;

// Centre de messages du jeu : chaque observateur s'inscrit sous un nom, et PostNotification
// envoie ce nom comme message a chaque observateur encore vivant.
public class NotificationCenter
{
    private static NotificationCenter defaultCenter;
    private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        if (!observers[name].Contains(observer))
        {
            observers[name].Add(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            return;
        }
        // Les observateurs detruits sont oublies ; un observateur sans methode de ce nom n'est pas une erreur.
        list.RemoveAll(observer => observer == null);
        foreach (Component observer in list.ToArray())
        {
            observer.SendMessage(name);
        }
    }
}
