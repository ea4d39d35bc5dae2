-- Sample data: a reference for the first 1,000,000 bases of chr7, made from each base's position,
-- and a few genes around the reads of sample.bam (7:4,900 .. 5,400) and one on chrX.
SET SESSION group_concat_max_len = 1000000;
DELETE FROM hg19_sequence;
INSERT INTO hg19_sequence
SELECT 'chr7', r.seq, GROUP_CONCAT(ELT(1 + CONV(LEFT(MD5((r.seq - 1) * 500000 + b.seq), 2), 16, 10) % 4, 'A', 'C', 'G', 'T') ORDER BY b.seq SEPARATOR '')
FROM seq_1_to_2 r JOIN seq_0_to_499999 b GROUP BY r.seq;

DELETE FROM hg19_refGene;
INSERT INTO hg19_refGene VALUES
('NM_000001', 'chr7', '+', 4500, 9000, 4600, 8800, 3, '4500,5000,8000,', '4700,5300,9000,', 0, 'GENEA', 'cmpl', 'cmpl', '0,1,2,'),
('NM_000002', 'chr7', '+', 4500, 9000, 4600, 8800, 2, '4500,8000,', '4700,9000,', 0, 'GENEA', 'cmpl', 'cmpl', '0,2,'),
('NM_000003', 'chr7', '-', 5100, 6200, 5100, 6200, 2, '5100,5900,', '5250,6200,', 0, 'GENEB', 'cmpl', 'cmpl', '0,1,'),
('NM_000003', 'chr7', '-', 5100, 6200, 5100, 6200, 2, '5100,5900,', '5250,6200,', 0, 'GENEB', 'cmpl', 'cmpl', '0,1,'),
('NM_000004', 'chrX', '+', 1000000, 1020000, 1001000, 1019000, 2, '1000000,1015000,', '1002000,1020000,', 0, 'GENEX', 'cmpl', 'cmpl', '0,1,');
