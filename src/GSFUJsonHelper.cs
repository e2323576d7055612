/*
 * Parses a bare JSON array with JsonUtility, which needs an object at the top, by wrapping it as
 * the array field.
 */
using System;
using UnityEngine;

public class GSFUJsonHelper
{
   public static T[] JsonArray<T>(string json)
   {
      string newJson = "{ \"array\": " + json + "}";
      Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
      return wrapper.array;
   }

   [Serializable]
   private class Wrapper<T>
   {
      public T[] array = new T[0];
   }
}
