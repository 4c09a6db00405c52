/*
 * Mirrors Unity log output into the ValvaTor state entity. Initialize subscribes OnLog to
 * Application.logMessageReceived, and TearDown removes it. Each message is routed by type: errors,
 * warnings, plain logs and exceptions are appended to the logger's StringBuilder. Exceptions are
 * also passed, with their stack trace, to the utility manager, and assertions are dropped.
 */
using Entitas;
using VALVATOR;
using System.Text;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogRouterSystem : IInitializeSystem, ITearDownSystem
    {
        readonly StateContext stateContext;

        public LogRouterSystem(Contexts contexts)
        {
            this.stateContext = contexts.state;
        }

        public void Initialize()
        {
            Application.logMessageReceived += OnLog;
        }

        public void TearDown()
        {
            // Without this the handler stays on the static event after teardown, and a second
            // Initialize would append every message twice.
            Application.logMessageReceived -= OnLog;
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            switch (type)
            {
                case LogType.Assert: LogAssertion(condition, stackTrace); break;
                case LogType.Error: LogError(condition, stackTrace); break;
                case LogType.Exception: LogException(condition, stackTrace); break;
                case LogType.Warning: LogWarning(condition, stackTrace); break;
                case LogType.Log: LogMessage(condition, stackTrace); break;
            }
        }

        void LogException(string condition, string stackTrace)
        {
            AddToLogger(condition);
            
            // The stack trace is forwarded only when the entity, its utility manager component and
            // the manager itself all exist; otherwise only the text is kept.
            if (stateContext.valvaTorEntity != null && 
                stateContext.valvaTorEntity.hasValvaTorUtilityManager && 
                stateContext.valvaTorEntity.valvaTorUtilityManager.Manager != null)
            {
                VALVATORUtilityManager sdkUtilityManager = stateContext.valvaTorEntity.valvaTorUtilityManager.Manager;
                sdkUtilityManager.SaveAndSendStackTrace(condition, stackTrace);
            }
        }
        
        /// <summary>
        /// Assertions are neither appended nor forwarded.
        /// </summary>
        void LogAssertion(string condition, string stackTrace) { }
        
        void LogError(string condition, string stackTrace)
        {
            AddToLogger(condition);
        }
        
        void LogWarning(string condition, string stackTrace)
        {
            AddToLogger(condition);
        }

        void LogMessage(string condition, string stackTrace)
        {
            AddToLogger(condition);
        }

        void AddToLogger(string condition)
        {
            // Messages are dropped when there is no ValvaTor entity or it has no logger. Each kept
            // message ends with a newline, and only the condition is stored, never the stack
            // trace.
            if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorLogger)
            {
                StringBuilder log = stateContext.valvaTorEntity.valvaTorLogger.stringBuilder;
                log.Append(condition);
                log.Append("\n");
            }
        }
    }
}
