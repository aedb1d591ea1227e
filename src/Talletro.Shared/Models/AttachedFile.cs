using System.ComponentModel.DataAnnotations;


namespace Talletro.Shared.Models
{
    /// <summary>
    /// 첨부 파일
    /// </summary>
    public class AttachedFile : ModelBase
    {
        /// <summary>
        /// 첨부 범주
        /// </summary>
        [Key]
        [Required(AllowEmptyStrings = false)]
        [StringLength(100)]
        [Display(Name = "첨부 파일 범주")]
        public string AttachedCategory
        {
            // Together with FileID this forms the composite key. Both must be non-empty and hold
            // at most 100 and 200 characters respectively.
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 파일 아이디
        /// </summary>
        [Key]
        [Required(AllowEmptyStrings = false)]
        [StringLength(200)]
        [Display(Name = "파일 아이디")]
        public string FileID
        {
            // Second part of the composite key.
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 파일 명
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [StringLength(255)]
        [Display(Name = "파일 명")]
        public string FileName
        {
            // Required, at most 255 characters.
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 파일 크기
        /// </summary>
        [Display(Name = "파일 크기")]
        public long FileSize
        {
            // A long, so sizes beyond the int range fit.
            get => base.Get<long>();
            set => base.Set(value);
        }

        /// <summary>
        /// 업로드 완료 여부
        /// </summary>
        [Display(Name = "업로드 완료")]
        public bool IsUploaded
        {
            // Passes false as the default value.
            get => base.Get(false);
            set => base.Set(value);
        }

        /// <summary>
        /// 파일 참조
        /// 제 3의 시스템이나 저장소 참조를 위함
        /// </summary>
        [StringLength(500)]
        [Display(Name = "참조 파일 아이디")]
        public string Reference
        {
            // At most 500 characters, for pointing at an outside system or store.
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 비고
        /// </summary>
        [StringLength(500)]
        [Display(Name = "비고")]
        public string Remark
        {
            get => base.Get<string>();
            set => base.Set(value);
        }
    }
}
