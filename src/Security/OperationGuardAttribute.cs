using System;

namespace BRAVANIA.Core.Security
{
    /// <summary>
    /// 메서드 실행 전 OperationAuthorizer 를 통해 권한을 검사하는 어트리뷰트.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class OperationGuardAttribute : Attribute
    {
        /// <summary>
        /// OperationAuthorizer.Validate 에 전달할 운영 명령 키.
        /// </summary>
        public string OperationCommand { get; }

        /// <summary>
        /// 명령 발생 경로 식별자. 기본값: "Hmi".
        /// </summary>
        public string CommandSource { get; }

        /// <param name="operationCommand">로컬 Operations.json 에 정의된 명령 문자열 (필수)</param>
        /// <param name="commandSource">명령 발생 경로 식별자 (기본값: "Hmi")</param>
        public OperationGuardAttribute(string operationCommand, string commandSource = "Hmi")
        {
            // Null is rejected here rather than left for the authorization check to meet, so a
            // guarded method never carries a missing command key. An empty string still passes.
            OperationCommand = operationCommand ?? throw new ArgumentNullException(nameof(operationCommand));
            // An explicit null source throws instead of falling back to "Hmi"; the default applies
            // only when the argument is omitted.
            CommandSource    = commandSource    ?? throw new ArgumentNullException(nameof(commandSource));
        }
    }
}
