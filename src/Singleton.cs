/*
 * Creates one shared T the first time the type is used: a new instance for reference types, or the
 * default value for value types.
 */
using System;
using UnityEngine;

public class Singleton<T> where T :new()
{
    private static T instance;//单例私有变量
    protected Singleton()//保证单例不被new，不被重新实例化
    {

    }
    //单例初始化
    static Singleton()
    {
        instance = default(T) == null ? System.Activator.CreateInstance<T>() : default(T);
    }

    public static T Instance => Singleton<T>.instance;
}
