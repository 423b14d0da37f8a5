/*
 * Creates one MediatorSDK on the first read of Instance and returns that same object on every
 * later read.
 */
using UnityEngine;

public static class Mediator
{
    static IMediator _Mediator = null;
    public static IMediator Instance
    {
        get
        {
            if (_Mediator == null)
            {
                _Mediator = new MediatorSDK();
            }
            return _Mediator;
        }
    }

}
