/*
 * Maps one billed fee to the Accounts table: who it is billed to (residence, unit or user), the
 * amount and billing period, and its payment, verification and notification state, with stored
 * proof and receipt bytes. The nullable ids pair with the virtual navigation properties at the
 * end.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SOLRITRA.GrpcService;

namespace SOLRITRA.Utility.Models
{
    /// <summary>Table Accounts.</summary>
    public class Accounts
    {
        public Guid AccountsId { get; set; }
        public BillModel BillFor { get; set; }
        public Guid CreatedByUserId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public string FeeTitle { get; set; }
        public double Fees { get; set; }
        public bool IsClose { get; set; }
        public PaymentStatusModel PaymentStatus { get; set; }
        /// <summary>
        /// Stored in column payments_by rather than a column named after the property, and may be
        /// null.
        /// </summary>
        [Column("payments_by")] public PaymentByModel? PaymentBy { get; set; }
        /// <summary>
        /// Raw bytes are kept in column proof.
        /// </summary>
        [Column("proof")] public byte[] PaymentProof { get; set; }
        public string Repeat { get; set; }
        /// <summary>
        /// Nullable, so a bill need not belong to a residence.
        /// </summary>
        public Guid? ResidenceId { get; set; }
        public string SendDate { get; set; }
        public Guid? UnitId { get; set; }
        public Guid? UserId { get; set; }
        public bool Verified { get; set; }
        /// <summary>
        /// Month and year are stored as separate integers alongside DueDate.
        /// </summary>
        public int AccountMonth { get; set; }
        public int AccountYear { get; set; }
        public DateTime DueDate { get; set; }
        public bool IsRead { get; set; }
        public bool PaymentConfirmationSend { get; set; }
        public byte[] Receipt { get; set; }
        public AdminpaymentStatusModel? VerifiedAdminStatus { get; set; }
        /// <summary>
        /// Navigation matching ResidenceId; Unit and User pair likewise with UnitId and UserId.
        /// </summary>
        public virtual Residence Residence { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual User User { get; set; }
    }
}
