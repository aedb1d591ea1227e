namespace Talletro.Shared.Models
{
    /// <summary>
    /// 모델의 상태를 나타냅니다.
    /// </summary>
    public enum ModelState
    {
        /// <summary>
        /// 변경없음
        /// </summary>
        Unchanged = 0x02,
        /// <summary>
        /// 추가됨.
        /// </summary>
        Added = 0x04,
        /// <summary>
        /// 삭제됨.
        /// </summary>
        Deleted = 0x08,
        /// <summary>
        /// 변경됨.
        /// </summary>
        Modified = 0x10,
        /// <summary>
        /// 변경사항이 있음.
        /// </summary>
        Changed = 0x1C
    }
}
