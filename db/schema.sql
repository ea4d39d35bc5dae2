-- The browser's database: the gene table (UCSC refGene's columns) and the reference sequence,
-- 500,000 bases a row, rows numbered from 1 by countChr.
CREATE DATABASE IF NOT EXISTS phenotogenobrowser;
CREATE USER IF NOT EXISTS 'phenotogeno'@'%' IDENTIFIED BY 'phenotogeno';
GRANT SELECT ON phenotogenobrowser.* TO 'phenotogeno'@'%';
USE phenotogenobrowser;

CREATE TABLE IF NOT EXISTS hg19_refGene (
  name varchar(255) NOT NULL,
  chrom varchar(255) NOT NULL,
  strand char(1) NOT NULL,
  txStart int NOT NULL,
  txEnd int NOT NULL,
  cdsStart int NOT NULL,
  cdsEnd int NOT NULL,
  exonCount int NOT NULL,
  exonStarts text NOT NULL,
  exonEnds text NOT NULL,
  score int NOT NULL,
  name2 varchar(255) NOT NULL,
  cdsStartStat varchar(10) NOT NULL,
  cdsEndStat varchar(10) NOT NULL,
  exonFrames text NOT NULL,
  KEY (chrom, txStart),
  KEY (name2)
);

CREATE TABLE IF NOT EXISTS hg19_sequence (
  chrom varchar(255) NOT NULL,
  countChr int NOT NULL,
  sequence longtext NOT NULL,
  PRIMARY KEY (chrom, countChr)
);
