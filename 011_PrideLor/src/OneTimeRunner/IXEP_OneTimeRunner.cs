/*
 * Contract for running an action supplied through the write-only Fce.
 */
using System;

namespace PrideLor.OneTimeRunner
{
    public interface IXEP_OneTimeRunner
    {
        void Run();

        Action Fce { set; }
    }
}
